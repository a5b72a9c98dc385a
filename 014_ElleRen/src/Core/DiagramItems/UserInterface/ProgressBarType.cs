/*
 * Names the three progress bar styles: Continuous, Block and Marquee.
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum ProgressBarType

    public enum ProgressBarType
    {
        Continuous,
        Block,
        Marquee
    }
    #endregion
}
