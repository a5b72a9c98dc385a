/*
 * Sets a UIAlert's AlertType as an undoable command that keeps both the requested type and the
 * type it replaced.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetAlertTypeCommand : ChangeTrackedCommand
{
    private UIAlert alert;
    private AlertType oldType;
    private AlertType newType;
    public UIAlert Alert => alert;

    public SetAlertTypeCommand(UIAlert alert, AlertType type) : base(alert)
    {
        this.alert = alert;
        newType = type;
    }

    protected override void SpecificExecute()
    {
        // The previous type is read when the command runs, not in the constructor, so undo
        // restores the value the alert held at that moment.
        oldType = Alert.AlertType;
        Alert.AlertType = newType;
    }

    protected override void SpecificUndo()
    {
        Alert.AlertType = oldType;
    }

    protected override void SpecificRedo()
    {
        Alert.AlertType = newType;
    }
}
