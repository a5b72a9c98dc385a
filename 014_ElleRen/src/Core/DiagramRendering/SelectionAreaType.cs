namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Defines the type of the areas drawn on canvas.
    /// </summary>
    public enum SelectionAreaType
    {
        /// <summary>
        /// None is zero, so a default area type is None.
        /// </summary>
        None,
        Selection,
        MultipleHorizontal,
        MultipleVertical,
        HorizontalChain,
        VerticalChain,
        FreehandSelection,
    }
}
