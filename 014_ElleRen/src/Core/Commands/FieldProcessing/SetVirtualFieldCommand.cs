/*
 * Wraps a change to a field's virtual flag as an undoable command: execute records the current
 * flag and then writes the requested one, undo writes the recorded flag back, and redo writes the
 * requested one again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing;

public class SetVirtualFieldCommand : ChangeTrackedCommand
{
    private bool oldVirtual, newVirtual;
    protected IBasicModifiable modifiableField;

    public IBasicModifiable ModifiableField
    {
        get => modifiableField;
    }

    public SetVirtualFieldCommand(IBasicModifiable field, bool _virtual) : base(field)
    {
        modifiableField = field;
        newVirtual = _virtual;
    }

    protected override void SpecificExecute()
    {
        // The old value is read here rather than in the constructor, so undo restores the flag
        // this command actually replaced.
        this.oldVirtual = ModifiableField.IsVirtual;
        ModifiableField.IsVirtual = this.newVirtual;
    }

    protected override void SpecificUndo()
    {
        ModifiableField.IsVirtual = this.oldVirtual;
    }

    protected override void SpecificRedo()
    {
        ModifiableField.IsVirtual = this.newVirtual;
    }
}
