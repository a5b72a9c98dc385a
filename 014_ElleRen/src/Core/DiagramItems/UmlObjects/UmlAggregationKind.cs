/*
 * Aggregation strength: None, the zero default, Shared or Composite.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlAggregationKind 
    {
        None,
        Shared,
        Composite
    }
}
