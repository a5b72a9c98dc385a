namespace ElleRen.Core.Visualisation
{
    /// <summary>
    /// None is the default. The other members count up from 1, so inserting a member renumbers
    /// every member after it.
    /// </summary>
    public enum SelectionAreaType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Selection.
        /// </summary>
        Selection,
        /// <summary>
        /// Horizontall multiple.
        /// </summary>
        MultipleHorizontal,
        /// <summary>
        /// Vertical multiple.
        /// </summary>
        MultipleVertical,
        /// <summary>
        /// Horizontall chain.
        /// </summary>
        HorizontalChain,
        /// <summary>
        /// Vertical chain.
        /// </summary>
        VerticalChain
    }
}
