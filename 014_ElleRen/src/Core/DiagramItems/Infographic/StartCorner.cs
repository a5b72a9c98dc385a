/*
 * Corner a layout starts from. LeftTop is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum StartCorner
    {
        LeftTop,
        RightTop,
        LeftBottom,
        RightBottom
    }
}
