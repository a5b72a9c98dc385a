using System;

namespace ElleRen.Core.DiagramRendering
{
    #region Enum FieldHoverType

    /// <summary>
    /// FullHover is zero, so it is the value an unset field holds.
    /// </summary>
    public enum FieldHoverType
    {
        FullHover,
        HoverBefore,
        HoverAfter,
        HoverGrip,
    }
    #endregion
}
