namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Defines how diagram layer is drawing.
    /// </summary>
    public enum LayerDrawingMode
    {
        /// <summary>
        /// By default mode.
        /// </summary>
        Default,

        /// <summary>
        /// Hidden will be drawn.
        /// </summary>
        DrawHidden
    }
}
