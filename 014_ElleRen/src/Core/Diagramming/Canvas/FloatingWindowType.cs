using System;

namespace ElleRen.Core.Diagramming.Canvas
{
    #region Enum FloatingWindowType

    /// <summary>
    /// Defines possible types of floating window.
    /// </summary>
    public enum FloatingWindowType
    {
        /// <summary>
        /// This is the only member and its value is zero, so every default value is EntityData.
        /// </summary>
        EntityData
    }
    #endregion
}
