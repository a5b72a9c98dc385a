/*
 * Removes an enumeration item from the owner it had when the command was built, as an undoable
 * step: execute records the item's index and removes it, undo reinserts it at that index, and redo
 * reruns execute. Each change invalidates the layout of the owner's instances.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing;

public class RemoveEnumerationItemCommand : ChangeTrackedCommand
{
    private IElementWithEnumerationItems owner;
    public IElementWithEnumerationItems Owner
    {
        get { return owner; }
        private set { owner = value; }
    }

    private int enumerationItemIndex;
    private EnumerationItemField enumerationItem;
    public EnumerationItemField EnumerationItem { get { return enumerationItem; } }

    public RemoveEnumerationItemCommand(EnumerationItemField enumerationItem) : base(enumerationItem)
    {
        this.enumerationItem = enumerationItem;
        this.owner = enumerationItem.Owner;
    }

    protected override void SpecificExecute()
    {
        // Taken before removal so undo restores the original slot, e.g. an item at 2 goes back to
        // 2; redo recomputes it.
        enumerationItemIndex = owner.EnumerationItems.IndexOf(EnumerationItem);
        owner.RemoveEnumerationItem(EnumerationItem);
        InvalidateLayout();
    }

    private void InvalidateLayout()
    {
        if (owner is ModelElement)
        {
            ((IModelElement)owner).InvalidateLayoutOfAllInstances();
        }
    }

    protected override void SpecificUndo()
    {
        owner.InsertEnumerationItem(enumerationItemIndex, EnumerationItem);
        InvalidateLayout();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
