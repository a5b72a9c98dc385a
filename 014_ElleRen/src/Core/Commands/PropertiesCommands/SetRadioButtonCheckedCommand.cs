/*
 * Sets a UIRadioButton's IsChecked flag undoably, and only this button's flag is read and written
 * here.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetRadioButtonCheckedCommand : ChangeTrackedCommand
{
    private UIRadioButton radioButton;
    private bool oldChecked;
    private bool newChecked;
    public UIRadioButton RadioButton => radioButton;

    public SetRadioButtonCheckedCommand(UIRadioButton radioButton, bool isChecked) : base(radioButton)
    {
        this.radioButton = radioButton;
        newChecked = isChecked;
    }

    protected override void SpecificExecute()
    {
        // Reading the flag at execute time means undo restores the value present when the command
        // ran, even if it changed after construction.
        oldChecked = RadioButton.IsChecked;
        RadioButton.IsChecked = newChecked;
    }

    protected override void SpecificUndo()
    {
        RadioButton.IsChecked = oldChecked;
    }

    protected override void SpecificRedo()
    {
        RadioButton.IsChecked = newChecked;
    }
}
