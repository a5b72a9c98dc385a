namespace ElleRen.Core.Visualisation
{
    /// <summary>
    /// This enum defines drawing layer modes.
    /// </summary>
    public enum LayerDrawingMode
    {
        /// <summary>
        /// Default mode.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Hidden mode.
        /// </summary>
        DrawHidden
    }
}
