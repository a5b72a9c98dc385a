/*
 * Distinguishes a split button's main part (0) from its drop-down part (1).
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonSplitButtonPart
    {
        Button = 0,
        DropDownButton
    }
}
