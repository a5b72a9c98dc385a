/*
 * Replaces a timing lifeline's int-keyed events with a new set, saving a copy of the old
 * dictionary for undo; redo re-runs execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Timing;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetTimingEventCommand : ChangeTrackedCommand
{
    private Dictionary<int, UmlTimingEvent> oldEvents;
    private Dictionary<int, UmlTimingEvent> newEvents;
    private UmlTimingLifeline lifeline;

    public UmlTimingLifeline Lifeline
    {
        get { return lifeline; }
    }

    public SetTimingEventCommand(UmlTimingLifeline lifeline, Dictionary<int, UmlTimingEvent> newEvents)
        : base(lifeline)
    {
        this.lifeline = lifeline;
        this.newEvents = newEvents;
    }

    protected override void SpecificExecute()
    {
        // The dictionary is copied before ClearEvents, so the saved entries survive the clear.
        oldEvents = new(Lifeline.Events);
        Lifeline.ClearEvents();
        foreach (KeyValuePair<int, UmlTimingEvent> kvp in newEvents)
        {
            Lifeline.AddEvent(kvp.Key, kvp.Value);
        }
        // Runs after each rebuild, here and in undo, once all events have been added, so it sees
        // the complete set.
        Lifeline.UpdateKeysByDuration();
    }

    protected override void SpecificUndo()
    {
        Lifeline.ClearEvents();
        foreach (KeyValuePair<int, UmlTimingEvent> kvp in oldEvents)
        {
            Lifeline.AddEvent(kvp.Key, kvp.Value);
        }
        Lifeline.UpdateKeysByDuration();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
