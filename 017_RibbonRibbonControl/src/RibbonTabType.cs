/*
 * Tab kinds Standard, Context and TitleBar, valued 0, 1 and 2.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonTabType
    {
        Standard,
        Context,

        TitleBar
    }
}
