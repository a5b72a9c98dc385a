/*
 * Replaces a state's whole action list: execute copies the current actions, clears them and adds
 * the new list, and undo clears them and adds the copy back.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetStateActionsCommand : ChangeTrackedCommand
{
    private List<UmlStateAction> _oldStateActions = [];
    private List<UmlStateAction> _newStateActions = [];
    private UmlState             _state;

    public UmlState State
    {
        get { return _state; }
    }

    public SetStateActionsCommand(UmlState state, List<UmlStateAction> actions)
        : base(state)
    {
        _state = state;
        // The caller's list is kept by reference, not copied, so it is what every execute adds.
        _newStateActions = actions;
    }

    protected override void SpecificExecute()
    {
        // Copied before ClearActions runs, since copying afterwards would save an empty list.
        _oldStateActions = new(State.Actions);
        State.ClearActions();
        State.AddActions(_newStateActions);
    }

    protected override void SpecificUndo()
    {
        State.ClearActions();
        State.AddActions(_oldStateActions);
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
