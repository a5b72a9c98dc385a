/*
 * Names front camera alignments; None is 0, the enum's default, followed by Left, Center and
 * Right.
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum UIFrontCameraAlignment

    public enum UIFrontCameraAlignment
    {
        None,
        Left,
        Center,
        Right
    }
    #endregion
}
