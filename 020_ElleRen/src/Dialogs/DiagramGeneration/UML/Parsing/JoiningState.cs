/*
 * Joining states for UML parsing: none, word or special.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum JoiningState{ None, Word, Special}
}
