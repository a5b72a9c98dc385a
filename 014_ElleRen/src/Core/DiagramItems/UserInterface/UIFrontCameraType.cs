/*
 * Names front camera shapes; None is 0, the enum's default, followed by five shapes.
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum UIFrontCameraType

    public enum UIFrontCameraType
    {
        None,
        Bezel,
        Notch,
        Cutout,
        Capsule,
        Teardrop
    }
    #endregion
}
