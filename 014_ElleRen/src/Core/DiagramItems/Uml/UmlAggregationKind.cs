namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the kind of aggregation.
    /// </summary>
    public enum UmlAggregationKind
    {
        /// <summary>
        /// A plain association end with no aggregation.
        /// </summary>
        None,
        Shared,
        Composite,
        SharedAggregation = Shared
    }
}
