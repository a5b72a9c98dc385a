/*
 * Defines an undoable command that moves a field one position earlier in its owner's field list by
 * removing it and inserting it at the previous index, then invalidates the layout of the owner's
 * instances. The index before the move is stored for undo. Redo reruns execute, which reads the
 * current index again.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

public class MoveSysMLFieldUpCommand : ChangeTrackedCommand
{
    private SysMLField sysmlField;
    /// <summary>
    /// Set on each execute with an owner, even for the first field that does not move.
    /// </summary>
    private int savedIndex;

    public SysMLField SysMLField
    {
        get { return sysmlField; }
    }

    public MoveSysMLFieldUpCommand(SysMLField sysmlField) : base(sysmlField)
    {
        this.sysmlField = sysmlField;
    }

    protected override void SpecificExecute()
    {
        if (this.SysMLField.Owner != null)
        {
            var owner = this.SysMLField.SysMLOwner;
            int index = owner.GetIndexOf(this.SysMLField);
            savedIndex = index;
            // The first field stays put; e.g. index 2 is removed and inserted at 1, placing it
            // ahead of the field that held index 1.
            if (index > 0)
            {
                owner.RemoveSysMLField(this.SysMLField);
                owner.InsertSysMLField(index - 1, this.SysMLField);
            }
            // Layout is invalidated even when nothing moved.
            this.InvalidateLayout(owner);
        }
    }

    /// <summary>
    /// Owners that are not ModelElement instances are not invalidated.
    /// </summary>
    private void InvalidateLayout(IElementWithSysMLFields owner)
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
        if (this.SysMLField.Owner != null)
        {
            var owner = this.SysMLField.SysMLOwner;
            owner.RemoveSysMLField(this.SysMLField);
            // Reinsertion at the saved index undoes the single step up.
            owner.InsertSysMLField(savedIndex, this.SysMLField);
            this.InvalidateLayout(owner);
        }
    }

    protected override void SpecificRedo()
    {
        this.SpecificExecute();
    }
}
