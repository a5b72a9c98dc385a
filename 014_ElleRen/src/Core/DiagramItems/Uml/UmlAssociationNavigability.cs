namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the navigability of an association end.
    /// </summary>
    public enum UmlAssociationNavigability
    {
        /// <summary>
        /// The navigability of the end is left open.
        /// </summary>
        Unspecified,
        Navigable,
        Unnavigable
    }
}
