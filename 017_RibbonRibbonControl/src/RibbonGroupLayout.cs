/*
 * Group layout direction; Undefined is 0 and so is the default value.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonGroupLayout
    {
        Undefined,
        TopBottom,
        LeftRight
    }
}
