/*
 * Joining states None, Word and Special, with None at zero as the default.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    
    public enum JoiningState
    {
        None,
        Word,
        Special,
    }
}
