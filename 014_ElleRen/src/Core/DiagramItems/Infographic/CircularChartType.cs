/*
 * Circular chart styles, running from Pie (0, the default) to ArrowedCycle (4).
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum CircularChartType
    {
        Pie,
        Donut,
        Semicircle,
        Arc,
        ArrowedCycle
    }
}
