/*
 * Changes a frame's type as an undoable step: execute saves the previous type, undo restores it
 * and redo re-runs execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetFrameTypeCommand : ChangeTrackedCommand
{
    private FrameType _oldFrameType;
    private FrameType _newFrameType;
    private IFrame _frame;

    public IFrame Frame
    {
        get { return _frame; }
    }

    public SetFrameTypeCommand(IFrame frame, FrameType frameType)
        : base(frame)
    {
        _frame = frame;
        _newFrameType = frameType;
    }

    protected override void SpecificExecute()
    {
        // Read at execute time rather than at construction, so redo captures whatever type the
        // frame has at that moment.
        _oldFrameType = Frame.FrameType;
        Frame.FrameType = _newFrameType;
        // Layout is invalidated after each type change, both here and in undo.
        Frame.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificUndo()
    {
        Frame.FrameType = _oldFrameType;
        Frame.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
