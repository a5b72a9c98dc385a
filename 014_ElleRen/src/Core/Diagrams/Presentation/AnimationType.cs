/*
 * Names element animation effects: None and Fade, then the directional draw, spread and eject
 * groups, zooms, moves from the centre, the sides and the corners, three shape effects, and moves
 * to slide positions.
 */
using System;

namespace ElleRen.Core.Diagrams.Presentation
{
    #region Enum AnimationType

    public enum AnimationType
    {
        None,
        Fade,

        /// <summary>
        /// Each directional group lists Left, Right, Top and Bottom in that order, so DrawFromLeft
        /// is 2, DrawFromBottom is 5 and SpreadFromLeft is 6.
        /// </summary>
        DrawFromLeft,
        DrawFromRight,
        DrawFromTop,
        DrawFromBottom,

        SpreadFromLeft,
        SpreadFromRight,
        SpreadFromTop,
        SpreadFromBottom,

        EjectFromLeft,
        EjectFromRight,
        EjectFromTop,
        EjectFromBottom,

        ZoomIn,
        ZoomOut,
        MoveFromCenter,
        MoveFromLeft,
        MoveFromRight,
        MoveFromTop,
        MoveFromBottom,
        MoveFromLeftTopCorner,
        MoveFromRightTopCorner,
        MoveFromLeftBottomCorner,
        MoveFromRightBottomCorner,
        /// <summary>
        /// Clock is 25 and MoveToBottomBottom is 36; every value is implicit, so inserting a member
        /// shifts each later number.
        /// </summary>
        Clock,
        Circle,
        Square,
        // moves of an element to a place of the slide, which the presentation plays
        MoveToCenter,
        MoveToCenterLeft,
        MoveToCenterRight,
        MoveToCenterBottom,
        MoveToCenterBottomRight,
        MoveToTopLeft,
        MoveToTopRight,
        MoveToTopBottom,
        MoveToBottomBottom
    }
    #endregion
}
