/*
 * An undoable command that sets an event's timing type, recording the old type on execute so that
 * undo can restore it and redo can reapply the requested one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn;

public class SetTimingTypeCommand : ChangeTrackedCommand
{
    private BpmnEvent @event;
    private EventTimingType oldType;
    private EventTimingType newType;

    public BpmnEvent Event
    {
        get { return @event; }
    }

    public SetTimingTypeCommand(BpmnEvent @event, EventTimingType type): base(@event)
    {
        this.@event = @event;
        this.newType = type;
    }

    protected override void SpecificExecute()
    {
        this.oldType = Event.TimingType;
        Event.TimingType = newType;
    }

    protected override void SpecificUndo()
    {
        Event.TimingType = oldType;
    }

    protected override void SpecificRedo()
    {
        // Redo does not touch oldType, so it keeps the value execute recorded and a later undo
        // still restores that value.
        Event.TimingType = newType;
    }
}
