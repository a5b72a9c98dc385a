/*
 * Sets a UICheckBox's CheckState undoably. Execute records the old state before writing the new
 * one, undo writes the old one back, and redo reapplies the new state.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetCheckBoxStateCommand : ChangeTrackedCommand
{
    private UICheckBox checkBox;
    private UICheckState oldState;
    private UICheckState newState;
    public UICheckBox CheckBox => checkBox;

    public SetCheckBoxStateCommand(UICheckBox checkBox, UICheckState state) : base(checkBox)
    {
        this.checkBox = checkBox;
        newState = state;
    }

    protected override void SpecificExecute()
    {
        oldState = CheckBox.CheckState;
        CheckBox.CheckState = newState;
    }

    protected override void SpecificUndo()
    {
        CheckBox.CheckState = oldState;
    }

    protected override void SpecificRedo()
    {
        // Redo leaves oldState untouched, so a later undo still returns to the state captured by
        // the first execute.
        CheckBox.CheckState = newState;
    }
}
