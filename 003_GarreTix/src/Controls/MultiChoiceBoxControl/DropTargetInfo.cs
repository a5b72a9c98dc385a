/*
 * Holds two optional options, OverItem and AfterItem, as plain settable properties with no checks;
 * either may be null.
 */
namespace GarreTix.Controls.MultiChoiceBoxControl;

public class DropTargetInfo
{
    private MultiChoiceOption? overItem;
    private MultiChoiceOption? afterItem;

    public MultiChoiceOption? OverItem
    {
        get { return overItem; }
        set { overItem = value; }
    }

    public MultiChoiceOption? AfterItem
    {
        get { return afterItem; }
        set { afterItem = value; }
    }
}
