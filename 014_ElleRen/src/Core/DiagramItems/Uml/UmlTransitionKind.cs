namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the kind of a transition.
    /// </summary>
    public enum UmlTransitionKind
    {
        /// <summary>
        /// Internal transitions never leave the source state; local ones stay within their
        /// composite state; external ones exit it.
        /// </summary>
        Internal,
        Local,
        External
    }
}
