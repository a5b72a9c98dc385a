/*
 * Header item alignment, Left (1) or Right (2); no member has the value 0.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonHeaderItemAlignment
    {
        Left = 1,
        Right
    }
}
