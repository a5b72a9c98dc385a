/*
 * Pin anchor choices: Relative is 0 and the default, and the nine fixed positions are numbered 1
 * to 9.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum PinAnchorType
    {
        Relative,
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        Middle,
        RightMiddle,
        LeftBottom,
        CenterBottom,
        RightBottom
    }
}
