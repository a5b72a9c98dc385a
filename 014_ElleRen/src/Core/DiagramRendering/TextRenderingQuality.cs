using System;

namespace ElleRen.Core.DiagramRendering
{
    #region Enum TextRenderingQuality

    /// <summary>
    /// Defines the rendering quality for text drawing.
    /// </summary>
    public enum TextRenderingQuality
    {
        /// <summary>
        /// Default rendering quality.
        /// </summary>
        Default,

        /// <summary>
        /// No anti aliasing.
        /// </summary>
        NoAntiAliasing,

        /// <summary>
        /// Standard anti aliasing.
        /// </summary>
        AntiAliasing,

        /// <summary>
        /// Clear Type anti aliasing.
        /// </summary>
        ClearType,
        SystemDefaultNoAntiAliasing = NoAntiAliasing,
        SystemDefaultWithAntiAliasing = AntiAliasing
    }
    #endregion
}
