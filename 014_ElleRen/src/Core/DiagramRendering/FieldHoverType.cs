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
        // no field is hovered
        None = -1,

        // The names the diagram control gives to a field drop above or below the hovered field
        DropTopBorderArea = HoverBefore,
        DropBottomBorderArea = HoverAfter,
    }
    #endregion
}
