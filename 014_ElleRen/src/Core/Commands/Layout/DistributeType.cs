/*
 * Horizontal and vertical distribution modes: equal spacing, or by the left/top, centre or
 * right/bottom edges.
 */
namespace ElleRen.Core.Commands.Layout
{
    public enum DistributeType
    {
        HorizontalSameSpaces,
        HorizontalLeft,
        HorizontalCenter,
        HorizontalRight,
        VerticalSameSpaces,
        VerticalTop,
        VerticalCenter,
        VerticalBottom
    }
}
