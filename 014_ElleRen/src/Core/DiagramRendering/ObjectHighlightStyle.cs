using System;

namespace ElleRen.Core.DiagramRendering
{
    #region Enum ObjectHighlightStyle

    /// <summary>
    /// Object highlight style enumeration.
    /// </summary>
    [Serializable]
    public enum ObjectHighlightStyle
    {
        /// <summary>
        /// The enum is Serializable, so reordering members changes the numbers saved with it.
        /// </summary>
        Default,

        Input,

        Output
    }
    #endregion
}
