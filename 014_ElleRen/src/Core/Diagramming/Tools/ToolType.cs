using System;

namespace ElleRen.Core.Diagramming.Tools
{
    #region Enum ToolType

    /// <summary>
    /// Defines available types of tools.
    /// </summary>
    public enum ToolType
    {
        /// <summary>
        /// Specific tool.
        /// </summary>
        Specific = 1,
        /// <summary>
        /// Box tool.
        /// </summary>
        Box,
        /// <summary>
        /// Relationship tool.
        /// </summary>
        Relationship,
        /// <summary>
        /// Sequence tool.
        /// </summary>
        Sequence,
        Element = Box,
        Relation = Relationship
    }
    #endregion
}
