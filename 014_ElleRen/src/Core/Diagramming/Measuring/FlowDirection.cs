/*
 * Names flow directions: None (0), then four straight directions (1 to 4), then four diagonal ones
 * (5 to 8).
 */
using System;

namespace ElleRen.Core.Diagramming.Measuring
{
    #region Enum FlowDirection

    public enum FlowDirection
    {
        None,
        Right,
        Left,
        Down,
        Up,
        RightDown,
        RightUp,
        LeftDown,
        LeftUp
    }
    #endregion
}
