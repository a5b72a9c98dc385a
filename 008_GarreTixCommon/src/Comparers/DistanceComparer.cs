/*
 * Orders distance-and-point pairs by the stored distance, then by X, then by Y. Two pairs compare
 * equal only when the distance and both coordinates match, so distinct points tie only on all
 * three.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Common.Comparers;

public class DistanceComparer : IComparer<(float Dist, PointF Point)>
{
    private readonly PointF _center;

    public DistanceComparer(PointF center)
    {
        _center = center;
    }

    public int Compare((float Dist, PointF Point) a, (float Dist, PointF Point) b)
    {
        int cmp = a.Dist.CompareTo(b.Dist);

        if (cmp != 0)
            return cmp;

        int cmpX = a.Point.X.CompareTo(b.Point.X);
        if (cmpX == 0)
            return a.Point.Y.CompareTo(b.Point.Y);

        return cmpX;
    }
}
