/*
 * Relationship kinds for UML parsing, from Default and Generalization through containment and
 * interface links.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum RelationshipKind
    {
        Default,
        Generalization,
        Composition,
        Aggregation,
        Navigation,
        Include,
        Extend,
        Containment,
        Interface
    }
}
