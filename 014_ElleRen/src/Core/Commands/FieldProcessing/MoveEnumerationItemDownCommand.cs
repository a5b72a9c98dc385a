/*
 * Moves an enumeration item one place later within its own owner and records its old index. Undo
 * removes the item and reinserts it at that index, and redo runs execute again. Each change
 * invalidates the layout of all instances when the owner is a model element.
 */
namespace ElleRen.Core.Commands.FieldProcessing
{
public class MoveEnumerationItemDownCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
{
	private ElleRen.Core.DiagramItems.Fields.EnumerationItemField enumerationItem;
	public ElleRen.Core.DiagramItems.Fields.EnumerationItemField EnumerationItem => enumerationItem;
	private int savedIndex;
	public MoveEnumerationItemDownCommand(ElleRen.Core.DiagramItems.Fields.EnumerationItemField enumerationItem) : base(enumerationItem)
	{
		this.enumerationItem = enumerationItem;
	}
	protected override void SpecificExecute()
	{
		if (EnumerationItem.Owner == null)
			return;

		ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems owner = EnumerationItem.Owner;
		int index = owner.GetIndexOf(EnumerationItem);
		savedIndex = index;
		// The last item is not moved, though layout is still invalidated. With three items, an
		// item at index 2 stays put.
		if (index < owner.EnumerationItems.Count - 1)
		{
			owner.RemoveEnumerationItem(EnumerationItem);
			// After removal, inserting at index + 1 puts the item just after its former successor,
			// for example from 0 to 1.
			owner.InsertEnumerationItem(index + 1, EnumerationItem);
		}
		InvalidateLayout(owner);
	}
	private void InvalidateLayout(ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems owner)
	{
		if (owner is ElleRen.Core.Projecting.ModelElement)
			((ElleRen.Core.Projecting.IIdentifiableProjectItem)owner).InvalidateLayoutOfAllInstances();
	}
	protected override void SpecificUndo()
	{
		if (EnumerationItem.Owner == null)
			return;

		ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems owner = EnumerationItem.Owner;
		owner.RemoveEnumerationItem(EnumerationItem);
		owner.InsertEnumerationItem(savedIndex, EnumerationItem);
		InvalidateLayout(owner);
	}
	protected override void SpecificRedo()
	{
		SpecificExecute();
	}
}
}
