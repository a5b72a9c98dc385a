/*
 * Names pen modes; Unknown is -1, so Pointer is 0 and Special2 is 5.
 */
using System;

namespace ElleRen.Core.Diagramming.Canvas
{
    #region Enum PenMode

    public enum PenMode
    {
        Unknown = -1,
        Pointer,
        Primary,
        Secondary,
        Tertiary,
        Special1,
        Special2
    }
    #endregion
}
