/*
 * Area chart drawing styles, running from Point (0, the default) to Bar3d (9).
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum AreaChartType
    {
        Point,
        Line,
        LinePoint,
        Area,
        AreaLine,
        AreaLinePoint,
        Funnel,
        Bar,
        Spike,
        Bar3d
    }
}
