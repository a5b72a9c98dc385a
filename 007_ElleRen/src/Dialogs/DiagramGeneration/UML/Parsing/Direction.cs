/*
 * Directions with None at zero, so the default value means no direction.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum Direction
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
    }
}
