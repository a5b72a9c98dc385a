/*
 * Adds a sub-event under an existing flow event, removes it on undo and adds the same instance
 * again on redo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseFlowSubEventCommand : ChangeTrackedCommand
{
    private UmlUseCaseFlowEvent? parent;
    private UmlUseCaseFlowEvent? newFlowEvent;

    public UmlUseCaseFlowEvent? Parent
    {
        get { return parent; }
    }

    /// <summary>
    /// The parent event must be non-null, because its Owner is read here and passed to the base
    /// constructor instead of the parent itself.
    /// </summary>
    public AddUseCaseFlowSubEventCommand(UmlUseCaseFlowEvent parentEvent, UmlUseCaseFlowEvent flowEvent)
        : base(parentEvent.Owner)
    {
        parent = parentEvent;
        newFlowEvent = flowEvent;
    }

    protected override void SpecificExecute()
    {
        Parent.AddSubEvent(newFlowEvent);
    }

    protected override void SpecificUndo()
    {
        Parent.RemoveSubEvent(newFlowEvent);
    }

    protected override void SpecificRedo()
    {
        Parent.AddSubEvent(newFlowEvent);
    }
}
