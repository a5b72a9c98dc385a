/*
 * Names menu button styles: None (0), Left (1) or Right (2).
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum UIMenuButtonStyle

    public enum UIMenuButtonStyle
    {
        None,
        Left,
        Right
    }
    #endregion
}
