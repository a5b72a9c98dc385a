/*
 * Defines an undoable command that removes a field from the owner captured at construction and
 * records the field's index so undo can reinsert it at the same position. Both removal and
 * reinsertion invalidate the layout of every instance of the owner when it is a ModelElement.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

public class RemoveSysMLFieldCommand : ChangeTrackedCommand
{
    private IElementWithSysMLFields owner;
    private int savedFieldIndex;
    private SysMLField sysMLField;

    public IElementWithSysMLFields Owner
    {
        get { return owner; }
        private set { this.owner = value; }
    }

    public SysMLField SysMLField
    {
        get { return sysMLField; }
    }

    public RemoveSysMLFieldCommand(SysMLField sysmlField) : base(sysmlField)
    {
        this.sysMLField = sysmlField;
        // The owner is fixed here, so later execute, undo and redo calls always act on this owner
        // even if the field's owner changes.
        this.owner = sysmlField.SysMLOwner;
    }

    protected override void SpecificExecute()
    {
        // The index is read before removal; redo calls this method again and re-reads it.
        this.savedFieldIndex = this.owner.SysMLFields.IndexOf(this.sysMLField);
        this.owner.RemoveSysMLField(this.SysMLField);
        this.InvalidateLayout();
    }

    private void InvalidateLayout()
    {
        // Since all SysMLField subtypes are owned by ModelElement subtypes,
        // we can easily invalidate the layout of all instances of the model element containing the item.
        if (owner is ModelElement modelElement)
        {
            modelElement.InvalidateLayoutOfAllInstances();
        }
    }

    protected override void SpecificUndo()
    {
        // E.g. a field removed from index 1 of three fields goes back between the other two.
        this.owner.InsertSysMLField(savedFieldIndex, this.sysMLField);
        this.InvalidateLayout();
    }

    protected override void SpecificRedo()
    {
        this.SpecificExecute();
    }
}
