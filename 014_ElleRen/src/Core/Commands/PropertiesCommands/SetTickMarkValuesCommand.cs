/*
 * Replaces all tick mark values of a timing frame as an undoable step, rebuilding the list one
 * AddTickMarkValue call at a time.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Timing;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetTickMarkValuesCommand : ChangeTrackedCommand
{
    private List<UmlTickMarkValue> oldTickMarks;
    private List<UmlTickMarkValue> newTickMarks;
    private UmlTimingFrame? frame;

    public UmlTimingFrame? Frame
    {
        get { return frame; }
    }

    public SetTickMarkValuesCommand(UmlTimingFrame? frame, List<UmlTickMarkValue> newTickMarks)
        : base(frame)
    {
        this.frame = frame;
        this.newTickMarks = newTickMarks;
    }

    protected override void SpecificExecute()
    {
        // The snapshot is taken before clearing. For example, a frame with marks a and b given the
        // new list [c] ends with [c]; undo clears it and re-adds a and then b in their old order.
        oldTickMarks = new(Frame.TickMarkValues);
        Frame.ClearTickMarkValues();
        foreach (UmlTickMarkValue tickMark in newTickMarks)
        {
            Frame.AddTickMarkValue(tickMark);
        }
    }

    protected override void SpecificUndo()
    {
        Frame.ClearTickMarkValues();
        foreach (UmlTickMarkValue tickMark in oldTickMarks)
        {
            Frame.AddTickMarkValue(tickMark);
        }
    }

    /// <summary>
    /// Re-runs execute, which takes a new snapshot first.
    /// </summary>
    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
