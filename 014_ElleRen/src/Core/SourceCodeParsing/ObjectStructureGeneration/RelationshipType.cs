/*
 * Names the four kinds of relationship between types, numbered from one, so zero matches none of
 * them.
 */
namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// Relationship type enumeration
    /// </summary>
    public enum RelationshipType
    {
        Generalization = 1,
        Aggregation = 2,
        Composition = 3,
        Dependency = 4
    }
}
