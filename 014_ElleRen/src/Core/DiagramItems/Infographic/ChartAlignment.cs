/*
 * Side a chart item aligns to. Left is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ChartAlignment
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
