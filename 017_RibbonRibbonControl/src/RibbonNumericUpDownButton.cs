/*
 * Identifies which spin button is meant; None is 0 and so is the default.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonNumericUpDownButton
    {
        None,
        Up,
        Down
    }
}
