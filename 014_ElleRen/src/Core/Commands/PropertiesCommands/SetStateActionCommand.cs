/*
 * Sets a single action on a state through SetAction, after copying the state's current action list
 * so undo can put the whole list back with SetActions.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetStateActionCommand : ChangeTrackedCommand
{
    private List<UmlStateAction> _oldStateActions = [];
    private UmlStateAction       _newStateAction;
    private UmlState             _state;

    public UmlState State
    {
        get { return _state; }
    }

    public SetStateActionCommand(UmlState state, UmlStateAction action)
        : base(state)
    {
        _state = state;
        _newStateAction = action;
    }

    protected override void SpecificExecute()
    {
        // A new list is made so that later changes to State.Actions cannot alter the saved copy;
        // redo takes a fresh copy.
        _oldStateActions = new(State.Actions);
        State.SetAction(_newStateAction);
    }

    protected override void SpecificUndo()
    {
        State.SetActions(_oldStateActions);
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
