/*
 * Relationship processing states, declared from the left name and cardinality through the
 * connector and right side to the colon, the connector name and Complete.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum RelationshipProcessingState
    {
        Unknown,
        LeftName,
        LeftNameContinuation,
        LeftCardinality,
        ConnectorType,
        RightCardinality,
        RightName,
        RightNameContinuation,
        Colon,
        ConnectorName,
        Complete
    }
}
