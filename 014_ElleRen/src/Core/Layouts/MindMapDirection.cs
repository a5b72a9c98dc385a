/*
 * Lists the directions a mind map can grow in; LeftRight is the default.
 */
namespace ElleRen.Core.Layouts
{
    public enum MindMapDirection
    {
        LeftRight,
        RightLeft,
        TopBottom,
        BottomTop
    }
}
