/*
 * Lists the line shapes a diagram relation can be drawn with; the enum is serializable and keeps
 * its numeric values.
 */
using System;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// Relation line style
    /// </summary>
    [Serializable]
    public enum RelationStyle
    {
        Straight = 0,
        Oblique = 1,
        Rectangular = 2,
        Curve = 3,
        RoundedRectangular = 4
    }
}
