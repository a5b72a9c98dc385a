/*
 * Directions for UML parsing, with None as the first value.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum Direction { None, Left, Right, Top, Bottom}
}
