/*
 * Names slide transition effects numbered from 0 (None) to 23 (Square); the push, draw, cover and
 * spread groups each take four consecutive values.
 */
using System;

namespace ElleRen.Core.Diagrams.Presentation
{
    #region Enum TransitionEffectType

    public enum TransitionEffectType
    {
        None,
        Fade,
        Zoom,
        PushLeft,
        PushRight,
        PushDown,
        PushUp,
        DrawFromLeft,
        DrawFromRight,
        DrawFromTop,
        DrawFromBottom,
        CoverLeft,
        CoverRight,
        CoverDown,
        CoverUp,
        SpreadFromLeft,
        SpreadFromRight,
        SpreadFromTop,
        SpreadFromBottom,
        SplitVertically,
        SplitHorizontally,
        Clock,
        Circle,
        Square,
        /// <summary>
        /// ZoomIn shares the value 2 with Zoom, so it is another name for the same effect, and
        /// converting 2 to text can give either name.
        /// </summary>
        ZoomIn = Zoom
    }
    #endregion
}
