/*
 * Names the three check states: Unchecked (0), Checked (1) and Indeterminate (2).
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum UICheckState

    public enum UICheckState
    {
        Unchecked,
        Checked,
        Indeterminate
    }
    #endregion
}
