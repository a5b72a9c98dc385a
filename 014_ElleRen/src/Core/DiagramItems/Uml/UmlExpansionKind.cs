namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the mode of an expansion region.
    /// </summary>
    public enum UmlExpansionKind
    {
        /// <summary>
        /// No expansion mode has been chosen.
        /// </summary>
        Undefined,
        Parallel,
        Iterative,
        Stream
    }
}
