/*
 * Replaces the triggers of any element implementing IUmlElementWithTriggers, saving a copy of the
 * current list on execute and passing it back to SetTriggers on undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetTriggersCommand : ChangeTrackedCommand
{
    private List<UmlTrigger>           oldTriggers;
    private List<UmlTrigger>           newTriggers;
    private IUmlElementWithTriggers? triggersOwner;

    private IUmlElementWithTriggers TriggersOwner
    {
        get { return triggersOwner; }
    }

    public SetTriggersCommand(IUmlElementWithTriggers triggersOwner, List<UmlTrigger> triggers)
        : base(triggersOwner)
    {
        this.triggersOwner = triggersOwner;
        newTriggers = triggers;
    }

    protected override void SpecificExecute()
    {
        // A fresh copy is taken on each execute, including redo, so undo restores the list as it
        // was just before the last execute.
        oldTriggers = new(TriggersOwner.Triggers);
        TriggersOwner.SetTriggers(newTriggers);
    }

    protected override void SpecificUndo()
    {
        TriggersOwner.SetTriggers(oldTriggers);
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
