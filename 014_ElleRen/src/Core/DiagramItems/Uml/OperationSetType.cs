namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies a set of operations.
    /// </summary>
    public enum OperationSetType
    {
        /// <summary>
        /// Operations declared directly on the element.
        /// </summary>
        ExplicitlyDefinedOperations,
        /// <summary>
        /// Operations taken over from super classes.
        /// </summary>
        InheritedOperations
    }
}
