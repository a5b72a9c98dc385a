using System;

namespace ElleRen.Core.DiagramItems;

/// <summary>
/// Serializable with explicit values, so existing numbers must not change. LastUsed is -1, below
/// Default.
/// </summary>
[Serializable]
public enum LineStyle
{
    LastUsed = -1,
    Default = 0,
    Straight = 1,
    Oblique = 2,
    Rectangular = 3,
    Curve = 4,
    RoundedRectangular = 5,
    Smooth = 6,
    Circle = 7,
    /// <summary>A line drawn by hand: the points of the stroke, as the pen drew them.</summary>
    Freehand = 8,

    // The names the layout and generation dialogs give to the styles above
    Unspecified = Default,
    Simple = Default,
    Curved = Curve,
    Orthogonal = Rectangular,
    EdgeAvoiding = Rectangular,
    WithoutCurves = Oblique,
    StraightWithGaps = Straight,
}
