/*
 * Point marker shapes for area charts. Each outline shape follows its filled twin, so every filled
 * shape has an even value.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum AreaChartPointType
    {
        FilledCircle,
        Circle,
        FilledSquare,
        Square,
        FilledDiamond,
        Diamond,
        FilledRoundedSquare,
        RoundedSquare
    }
}
