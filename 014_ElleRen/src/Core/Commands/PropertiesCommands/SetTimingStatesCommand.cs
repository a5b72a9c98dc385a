/*
 * Replaces the list of states on a timing lifeline, adding the new states one at a time with
 * AddState and restoring a copy of the old list on undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Timing;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetTimingStatesCommand : ChangeTrackedCommand
{
    private List<UmlLifelineState> oldStates;
    private List<UmlLifelineState> newStates;
    private UmlTimingLifeline lifeline;

    public UmlTimingLifeline Lifeline
    {
        get { return lifeline; }
    }

    public SetTimingStatesCommand(UmlTimingLifeline lifeline, List<UmlLifelineState> newStates)
        : base(lifeline)
    {
        this.lifeline = lifeline;
        this.newStates = newStates;
    }

    protected override void SpecificExecute()
    {
        // Copied before ClearStates empties the lifeline; on redo the copy is taken again from the
        // current states.
        oldStates = new(Lifeline.States);
        Lifeline.ClearStates();
        foreach (UmlLifelineState state in newStates)
        {
            Lifeline.AddState(state);
        }
    }

    protected override void SpecificUndo()
    {
        // Clearing first keeps undo from adding the old states on top of the new ones.
        Lifeline.ClearStates();
        foreach (UmlLifelineState state in oldStates)
        {
            Lifeline.AddState(state);
        }
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
