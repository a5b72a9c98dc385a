/*
 * Relationship types for UML parsing: default, note connector or control flow.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum RelationshipType { Default, NoteConnector, ControlFlow}
}
