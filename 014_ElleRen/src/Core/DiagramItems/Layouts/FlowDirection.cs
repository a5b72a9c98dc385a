/*
 * Layout flow directions. TopToBottom is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Layouts
{
    public enum FlowDirection
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft
    }
}
