/*
 * Carries the check box whose IsChecked was assigned to the ribbon's handlers.
 */
namespace GarreTix.Ribbon.RibbonControl;

public class RibbonCheckBoxEventArgs : EventArgs
{
    public RibbonCheckBox CheckBox { get; private set; }

    public RibbonCheckBoxEventArgs(RibbonCheckBox checkBox)
    {
        CheckBox = checkBox;
    }
}
