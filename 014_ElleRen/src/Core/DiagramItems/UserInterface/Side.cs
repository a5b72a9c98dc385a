/*
 * Names the four sides, Left, Right, Top and Bottom, numbered 0 to 3.
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum Side

    public enum Side
    {
        Left,
        Right,
        Top,
        Bottom
    }
    #endregion
}
