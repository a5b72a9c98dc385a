/*
 * Progress bar styles. Plain and rounded bars come first, then sliders and circular forms, and
 * four Custom fill modes close the list. Bar is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ProgressBarType
    {
        Bar,
        RoundedBar,
        Slider,
        Gauge,
        Semicircle,
        Donut,
        Pie,
        FilledCircleFromCenter,
        FilledRectangleFromCenter,
        Arc,
        CustomPieces,
        CustomVerticalFill,
        CustomHorizontalFill,
        CustomPieFill
    }
}
