/*
 * Moves a group of diagram elements into a container element, or out of any container when the
 * container is null, and keeps the model ownership tree in step. Execute takes the memento-base
 * snapshot only on its first run and can grow the container to enclose the items. It then
 * reparents each item unless that would nest the item inside itself. Undo calls the base undo and
 * then restores the old container bounds; Redo sets the new bounds before calling the base redo.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class AddToContainerCommand : MementoGroupCommand<IConcreteDiagramElement>
	{
		private IConcreteDiagramElement container;
		private RectangleF oldContainerBounds;
		private RectangleF newContainerBounds;
		private bool inflateContainer;
		
		public IConcreteDiagramElement Container
		{
			get
			{
				return container;
			}
			private set
			{
				container = value;
			}
		}
		
		public AddToContainerCommand(List<IConcreteDiagramElement> items, IConcreteDiagramElement container, bool inflateContainer) : base(items)
		{
			this.container = container;
			this.inflateContainer = inflateContainer;
			// Captured at construction, so Undo returns the container to the size it had at that
			// moment.
			if (container != null) oldContainerBounds = container.Bounds;
		}
		
		public AddToContainerCommand(List<IConcreteDiagramElement> items, IConcreteDiagramElement container) : this(items, container, false)
		{
			this.container = container;
			if (container != null) oldContainerBounds = container.Bounds;
		}
		
		public override Command Execute()
		{
			if (memento == null) base.Execute();
			if (inflateContainer)
			{
				newContainerBounds = CalculateBoundsToCoverAllItems(container, Items.Items);
				container.Bounds = newContainerBounds;
			}
			bool isReorderNeeded;
			isReorderNeeded = IsReorderNeeded();
			// Items get consecutive indexes just above the container. With the container at 5 they
			// become 6, 7 and so on, and the sort by order index keeps their previous relative
			// order.
			int addOrderIndex = 1;
			foreach (var item in Items.Items.OrderBy(x => x.OrderIndex))
			{
				if (CheckRecursiveContainer(item, container))
				{
					item.Container = container;
					SetContainerAsOwner(item);
					if (isReorderNeeded && container != null)
					{
						item.OrderIndex = container.OrderIndex + addOrderIndex;
						addOrderIndex++;
					}
				}
			}
			return this;
		}
		
		private void SetContainerAsOwner(IConcreteDiagramElement item)
		{
			var model = item.ModelElement;
			var toOwner = item.Container;
			
			// A model element with at most one diagram element simply follows that element's
			// container.
			if (model != null && model.ConcreteElements.Count() <= 1)
			{
				if (toOwner == null)
				{
					if (model.Owner != null)
						model.Owner.RemoveOwnedItem(model);
				} else {
					toOwner.ModelElement.AddOwnedItem(model);
				}
			} else {
				if (toOwner != null)
				{
					// Otherwise the model changes owner only if none of its diagram elements sits
					// in a container of a different model element.
					if (!model.ConcreteElements.Any(x => x.Container != null && x.Container.ModelElement != toOwner.ModelElement))
					{
						if (model.Owner != null) model.Owner.RemoveOwnedItem(model);
						toOwner.ModelElement.AddOwnedItem(model);
					}
				} else {
					if (!model.ConcreteElements.Any(x => x != item && x.Container != null))
					{
						if (model.Owner != null) model.Owner.RemoveOwnedItem(model);
					}
				}
			}
		}

		private bool CheckRecursiveContainer(IConcreteDiagramElement item, IConcreteDiagramElement container)
		{
			if (container == null) return true;
			var findContainer = container;
			// Climbs from the container through its ancestors. Meeting the item means it would
			// contain itself, so false is returned and the item is skipped.
			while (findContainer != item)
			{
				findContainer = findContainer.Container;
				if (findContainer == null) return true;
			}
			return false;
		}
		
		public static RectangleF CalculateBoundsToCoverAllItems(IConcreteDiagramElement container, List<IConcreteDiagramElement> items)
		{
			var result = container.Bounds;
			foreach (var item in items)
			{
				result = RectangleF.Union(result, item.Bounds);
			}
			return result;
		}
		
		public override void Undo()
		{
			base.Undo();
			if (inflateContainer) container.Bounds = oldContainerBounds;
		}
		
		public override void Redo()
		{
			if (inflateContainer) container.Bounds = newContainerBounds;
			base.Redo();
		}
		
		private bool IsReorderNeeded()
		{
			if (container == null) return false;
			
			foreach (var item in Items.Items)
			{
				// A single item at or below the container's index is enough to renumber all of
				// them.
				if (item.OrderIndex <= container.OrderIndex)
				{
					return true;
				}
			}

			return false;
		}
		
		public override string ToString ()
		{
			if (container == null) return "Remove From Container";
			return "Add To Container (" + container.Name + ")";
		}
	}
}
