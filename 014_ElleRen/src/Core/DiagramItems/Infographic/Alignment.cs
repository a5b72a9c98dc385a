/*
 * Nine anchor positions in row-major order, so value = 3 × row + column. For example, CenterBottom
 * is 3 × 2 + 1 = 7.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum Alignment
    {
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        CenterMiddle,
        RightMiddle,
        LeftBottom,
        CenterBottom,
        RightBottom,
    }
}
