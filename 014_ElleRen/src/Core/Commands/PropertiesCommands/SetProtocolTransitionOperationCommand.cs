/*
 * Swaps only the operation of a protocol transition and leaves its pre- and post-conditions
 * untouched. The old name and operation are saved on execute and written back on undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetProtocolTransitionOperationCommand : ChangeTrackedCommand
{
    private string?                 _oldOperationName;
    private OperationField?         _oldOperation;
    private OperationField?         _newOperation;
    private UmlProtocolTransition? _transition;

    public UmlProtocolTransition? Transition
    {
        get { return _transition; }
    }

    public SetProtocolTransitionOperationCommand(UmlProtocolTransition? transition, OperationField? operation)
        : base(transition)
    {
        _transition = transition;
        _newOperation = operation;
    }


    protected override void SpecificExecute()
    {
        _oldOperationName = Transition.OperationName;
        _oldOperation = Transition.Operation;
        // The name is cleared because the operation is now given as a field; undo restores the
        // saved name, so a transition that had only a name gets it back.
        Transition.OperationName = null;
        Transition.Operation = _newOperation;
    }

    protected override void SpecificUndo()
    {
        Transition.OperationName = _oldOperationName;
        Transition.Operation = _oldOperation;
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
