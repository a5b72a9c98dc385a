/*
 * Defines an undoable command that moves a field one position later in its owner's field list by
 * removing it and inserting it at the next index, then invalidates the layout of the owner's
 * instances. The index before the move is kept so undo can put the field back. Redo reruns
 * execute, which reads the current index again.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

public class MoveSysMLFieldDownCommand : ChangeTrackedCommand
{
    private SysMLField sysmlField;
    /// <summary>
    /// Written on every execute with a non-null Owner, even when the field does not move, so undo
    /// then reinserts it where it already was.
    /// </summary>
    private int savedIndex;

    public SysMLField SysMLField
    {
        get { return sysmlField; }
    }

    public MoveSysMLFieldDownCommand(SysMLField sysmlField) : base(sysmlField)
    {
        this.sysmlField = sysmlField;
    }

    protected override void SpecificExecute()
    {
        // With no owner nothing happens and savedIndex keeps its previous value.
        if (this.SysMLField.Owner != null)
        {
            var owner = this.SysMLField.SysMLOwner;
            int index = owner.GetIndexOf(this.SysMLField);
            savedIndex = index;
            // The last field stays put: with 3 fields, index 2 is left alone, while index 1 is
            // removed and inserted at 2, which is a valid position because the list shrank to 2
            // items.
            if (index < owner.SysMLFields.Count - 1)
            {
                owner.RemoveSysMLField(this.SysMLField);
                owner.InsertSysMLField(index + 1, this.SysMLField);
            }
            // Runs whether or not the field moved.
            this.InvalidateLayout(owner);
        }
    }

    /// <summary>
    /// Only owners that are ModelElement instances are invalidated; any other owner gets no layout
    /// refresh.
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
            // Removing and reinserting at the saved index restores the order before execute.
            owner.InsertSysMLField(savedIndex, this.SysMLField);
            this.InvalidateLayout(owner);
        }
    }

    protected override void SpecificRedo()
    {
        this.SpecificExecute();
    }
}
