/*
 * Moves an enumeration item from its current owner to a position in a target element, which may be
 * the same owner. Execute records the original owner and index. Undo reinserts the item at that
 * recorded place, and redo runs execute again. Each change invalidates layout on the given
 * concrete enumeration and on all instances of a target that is a model element.
 */
namespace ElleRen.Core.Commands.FieldProcessing
{
public class MoveEnumerationItemCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
{
	private ElleRen.Core.DiagramItems.Fields.EnumerationItemField movedEnumerationItem;
	public ElleRen.Core.DiagramItems.Fields.EnumerationItemField MovedEnumerationItem => movedEnumerationItem;
	private ElleRen.Core.DiagramItems.Uml.ConcreteUmlEnumeration? concreteTarget;
	private ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems target;
	private int newIndex;
	private ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems? savedClass;
	private int savedIndex;
	public MoveEnumerationItemCommand(ElleRen.Core.DiagramItems.Fields.EnumerationItemField movedEnumerationItem, ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems target, int index) : base(movedEnumerationItem)
	{
		this.movedEnumerationItem = movedEnumerationItem;
		this.target = target;
		newIndex = index;
	}
	/// <summary>
	/// Takes the target from the concrete enumeration's model element and keeps the concrete
	/// enumeration so its own layout is also invalidated.
	/// </summary>
	public MoveEnumerationItemCommand(ElleRen.Core.DiagramItems.Fields.EnumerationItemField movedEnumerationItem, ElleRen.Core.DiagramItems.Uml.ConcreteUmlEnumeration concreteTarget, int index)
		: this(movedEnumerationItem, (ElleRen.Core.DiagramItems.Fields.IElementWithEnumerationItems)concreteTarget.ModelElement, index)
	{
		this.concreteTarget = concreteTarget;
	}
	protected override void SpecificExecute()
	{
		if (MovedEnumerationItem.Owner == null)
			return;

		savedClass = MovedEnumerationItem.Owner;
		int index = savedClass.GetIndexOf(MovedEnumerationItem);
		savedIndex = index;
		// An index below zero means the owner does not list the item. The target index is checked
		// before removal, so it may equal the count, which appends the item.
		if (index < 0 || newIndex > target.EnumerationItems.Count)
			return;

		savedClass.RemoveEnumerationItem(MovedEnumerationItem);
		// Removing from the same list first shifts later positions down by one. For example,
		// moving index 1 to 3 among four items inserts at 2, so the item lands just before the one
		// that was at 3.
		if (ReferenceEquals(savedClass, target) && savedIndex < newIndex)
			target.InsertEnumerationItem(newIndex - 1, MovedEnumerationItem);
		else
			target.InsertEnumerationItem(newIndex, MovedEnumerationItem);
		InvalidateLayout();
	}
	private void InvalidateLayout()
	{
		if (concreteTarget != null)
			concreteTarget.InvalidateLayout();
		if (target is ElleRen.Core.Projecting.ModelElement)
			((ElleRen.Core.Projecting.IIdentifiableProjectItem)target).InvalidateLayoutOfAllInstances();
	}
	protected override void SpecificUndo()
	{
		if (MovedEnumerationItem.Owner == null)
			return;

		MovedEnumerationItem.Owner.RemoveEnumerationItem(MovedEnumerationItem);
		savedClass!.InsertEnumerationItem(savedIndex, MovedEnumerationItem);
		InvalidateLayout();
	}
	protected override void SpecificRedo()
	{
		SpecificExecute();
	}
}
}
