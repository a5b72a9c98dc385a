/*
 * Names how a default size is chosen: Predefined, Custom or ByLastElement.
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    #region Enum DefaultSizeType

    public enum DefaultSizeType
    {
        Predefined,
        Custom,
        ByLastElement
    }
    #endregion
}
