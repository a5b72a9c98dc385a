/*
 * Names path directions: DefaultDirection (0) or ReversedDirection (1).
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    #region Enum PathDirectionType

    public enum PathDirectionType
    {
        DefaultDirection,
        ReversedDirection
    }
    #endregion
}
