/*
 * Changes the action type of a sequence action, remembering the previous type on execute and
 * restoring it on undo; redo repeats execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetSequenceMessageTypeCommand : ChangeTrackedCommand
{
    private UmlSequenceActionType _oldType;
    private UmlSequenceActionType _newType;
    private UmlSequenceAction _sequenceAction;

    /// <summary>
    /// Private, so the target cannot be read from outside the command.
    /// </summary>
    private UmlSequenceAction SequenceAction
    {
        get { return _sequenceAction; }
    }

    public SetSequenceMessageTypeCommand(UmlSequenceAction sequenceAction, UmlSequenceActionType type)
        : base(sequenceAction)
    {
        _sequenceAction = sequenceAction;
        _newType = type;
    }

    protected override void SpecificExecute()
    {
        // Captured on every execute, including redo.
        _oldType = SequenceAction.ActionType;
        SequenceAction.ActionType = _newType;
    }

    protected override void SpecificUndo()
    {
        SequenceAction.ActionType = _oldType;
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
