/*
 * Switches a UIOnOffButton's IsOn flag undoably. Execute saves the current flag and writes the
 * requested one, undo writes the saved flag back, and redo writes the requested one again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetOnOffButtonCommand : ChangeTrackedCommand
{
    private UIOnOffButton onOffButton;
    private bool oldState;
    /// <summary>
    /// Set once in the constructor and never changed, so repeated redos always apply the same flag.
    /// </summary>
    private bool newState;
    public UIOnOffButton OnOffButton => onOffButton;

    public SetOnOffButtonCommand(UIOnOffButton onOffButton, bool state) : base(onOffButton)
    {
        this.onOffButton = onOffButton;
        newState = state;
    }

    protected override void SpecificExecute()
    {
        oldState = OnOffButton.IsOn;
        OnOffButton.IsOn = newState;
    }

    protected override void SpecificUndo()
    {
        OnOffButton.IsOn = oldState;
    }

    protected override void SpecificRedo()
    {
        OnOffButton.IsOn = newState;
    }
}
