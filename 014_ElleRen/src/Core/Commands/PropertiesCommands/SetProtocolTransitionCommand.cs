/*
 * Replaces a protocol transition's pre-condition, post-condition and operation in one undoable
 * step. Execute snapshots the four current values and then writes all four new ones, and undo
 * writes the snapshot back. Redo re-runs execute, so the snapshot is refreshed from the
 * transition's state at that moment. Two constructors choose how the operation is given: as an
 * OperationField or as a plain name.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetProtocolTransitionCommand : ChangeTrackedCommand
{
    /// <summary>
    /// These four are filled by SpecificExecute and hold null until then, so undo only has saved
    /// values to restore after an execute.
    /// </summary>
    private string?                 _oldPreCondition;
    private string?                 _oldPostCondition;
    private string?                 _oldOperationName;
    private OperationField?         _oldOperation;
    private string?                 _newPreCondition;
    private string?                 _newPostCondition;
    private string?                 _newOperationName;
    private OperationField?         _newOperation;
    private UmlProtocolTransition? _transition;

    public UmlProtocolTransition? Transition
    {
        get { return _transition; }
    }

    /// <summary>
    /// Operation given as a field: the stored name is null, so execute clears OperationName while
    /// setting Operation.
    /// </summary>
    public SetProtocolTransitionCommand(        UmlProtocolTransition? transition,
                                                string? preCondition,
                                                string? postCondition,
                                                OperationField? operation)
        : base(transition)
    {
        _transition = transition;
        _newPreCondition = preCondition;
        _newPostCondition = postCondition;
        _newOperationName = null;
        _newOperation = operation;
    }

    /// <summary>
    /// Operation given as text: the stored field is null, so execute clears Operation. For example,
    /// passing "open" leaves OperationName as "open" and Operation null.
    /// </summary>
    public SetProtocolTransitionCommand(        UmlProtocolTransition? transition,
                                                string? preCondition,
                                                string? postCondition,
                                                string? operationName)
        : base(transition)
    {
        _transition = transition;
        _newPreCondition = preCondition;
        _newPostCondition = postCondition;
        _newOperationName = operationName;
        _newOperation = null;
    }

    protected override void SpecificExecute()
    {
        _oldPreCondition = Transition.PreCondition;
        _oldPostCondition = Transition.PostCondition;
        _oldOperationName = Transition.OperationName;
        _oldOperation = Transition.Operation;
        Transition.PreCondition = _newPreCondition;
        Transition.PostCondition = _newPostCondition;
        Transition.OperationName = _newOperationName;
        Transition.Operation = _newOperation;
    }

    protected override void SpecificUndo()
    {
        Transition.PreCondition = _oldPreCondition;
        Transition.PostCondition = _oldPostCondition;
        Transition.OperationName = _oldOperationName;
        Transition.Operation = _oldOperation;
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
