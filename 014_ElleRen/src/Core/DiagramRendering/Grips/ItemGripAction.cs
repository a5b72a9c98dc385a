/*
 * Names grip actions; Activate and DoubleClicked are aliases equal to Primary (0) and DoubleClick
 * (2).
 */
using System;

namespace ElleRen.Core.DiagramRendering.Grips
{
    #region Enum ItemGripAction

    public enum ItemGripAction
    {
        Primary,
        Secondary,
        DoubleClick,
        Activate = Primary,
        DoubleClicked = DoubleClick,
    }
    #endregion
}
