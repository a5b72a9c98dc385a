/*
 * Names eight track bar kinds, numbered from Rectangle (0) to DoubleHeadedArrow (7).
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum UITrackBarKind

    public enum UITrackBarKind
    {
        Rectangle,
        Square,
        Diamond,
        Circle,
        Ellipse,
        Arrow,
        ReverseArrow,
        DoubleHeadedArrow
    }
    #endregion
}
