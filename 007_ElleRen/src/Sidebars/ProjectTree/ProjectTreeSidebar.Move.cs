using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Projecting;

namespace ElleRen.Sidebars.ProjectTree {
	public partial class ProjectTreeSidebar {

		/// <summary>
		/// A drop inside an item that can own the dragged one makes it that item's last sub-item; a
		/// drop before or after an item puts it beside that item, under the item's parent. Nothing
		/// is returned where the parent cannot own it.
		/// </summary>
		private IEnumerable<Command> MoveItemInProjectTree(IIdentifiableProjectItem draggedItem, IIdentifiableProjectItem targetItem, CursorNodePosition droppedPosition) {
			var dragged = draggedItem as IOrderableItem;
			var target = targetItem as IOrderableItem;
			if (dragged == null || target == null || dragged == target)
				return Enumerable.Empty<Command>();
			IOrderableItem newParent = droppedPosition == CursorNodePosition.Inside ? target : target.GetParent();
			if (newParent != null && newParent != dragged.GetParent() && !newParent.CanBeSubItem(dragged))
				return Enumerable.Empty<Command>();
			return new Command[] { new MoveProjectTreeItemCommand(dragged, newParent, droppedPosition == CursorNodePosition.Inside ? null : target, droppedPosition == CursorNodePosition.After, false) };
		}

		/// <summary>
		/// An item dragged from another project is copied: a clone of it is put where the drop
		/// puts a moved item.
		/// </summary>
		private IEnumerable<Command> CopyItemInProjectTree(IIdentifiableProjectItem draggedItem, IIdentifiableProjectItem targetItem, CursorNodePosition droppedPosition) {
			var target = targetItem as IOrderableItem;
			if (!(draggedItem is IOrderableItem) || target == null)
				return Enumerable.Empty<Command>();
			var copy = ElleRen.Core.Utils.DiagramClipboardUtils.CreateCloner(draggedItem).Clone((IOrderableItem)draggedItem);
			IOrderableItem newParent = droppedPosition == CursorNodePosition.Inside ? target : target.GetParent();
			if (newParent == null || !newParent.CanBeSubItem(copy))
				return Enumerable.Empty<Command>();
			return new Command[] { new MoveProjectTreeItemCommand(copy, newParent, droppedPosition == CursorNodePosition.Inside ? null : target, droppedPosition == CursorNodePosition.After, true) };
		}

		/// <summary>
		/// Puts an item under a new parent (or keeps its parent) and beside a sibling, renumbering
		/// the siblings' tree order; undo gives back the parent and the order they had.
		/// </summary>
		private class MoveProjectTreeItemCommand : Command {
			private readonly IOrderableItem item;
			private readonly IOrderableItem newParent;
			private readonly IOrderableItem besideItem;
			private readonly bool after;
			private readonly bool isCopy;
			private IOrderableItem oldParent;
			private readonly Dictionary<IOrderableItem, int> oldIndexes = new Dictionary<IOrderableItem, int>();

			public MoveProjectTreeItemCommand(IOrderableItem item, IOrderableItem newParent, IOrderableItem besideItem, bool after, bool isCopy) : base(item) {
				this.isCopy = isCopy;
				this.item = item;
				this.newParent = newParent;
				this.besideItem = besideItem;
				this.after = after;
			}

			public override Command Execute() {
				// A copy comes from another project: it has no parent here to leave.
				oldParent = isCopy ? null : item.GetParent();
				oldIndexes.Clear();
				oldIndexes[item] = item.ProjectTreeOrderIndex;
				if (newParent != null && newParent != oldParent) {
					oldParent?.RemoveOwnedItem(item);
					newParent.AddSubItem(item);
				}
				List<IOrderableItem> siblings = item.GetSiblings().Where(x => x != item).OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				foreach (var sibling in siblings)
					oldIndexes[sibling] = sibling.ProjectTreeOrderIndex;
				int index = besideItem != null ? siblings.IndexOf(besideItem) : -1;
				if (index < 0)
					siblings.Add(item);
				else
					siblings.Insert(after ? index + 1 : index, item);
				for (int i = 0; i < siblings.Count; i++)
					siblings[i].ProjectTreeOrderIndex = i;
				return this;
			}

			public override void Undo() {
				if (newParent != null && newParent != oldParent) {
					newParent.RemoveOwnedItem(item);
					oldParent?.AddSubItem(item);
				}
				foreach (var pair in oldIndexes)
					pair.Key.ProjectTreeOrderIndex = pair.Value;
			}

			public override void Redo() {
				Execute();
			}
		}
	}
}
