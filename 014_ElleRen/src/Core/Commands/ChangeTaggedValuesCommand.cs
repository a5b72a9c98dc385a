using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.Commands {
	public class ChangeTaggedValuesCommand : Command {
		private List<TaggedValue> oldTaggedValues;
		private List<TaggedValue> newTaggedValues;

		/// <summary>
		/// Parameter holds the item passed to the base constructor.
		/// </summary>
		private AbstractDiagramItem DiagramItem { get { return (AbstractDiagramItem)Parameter; } }

		public ChangeTaggedValuesCommand(AbstractDiagramItem diagramItem, List<TaggedValue> newTaggedValues) : base(diagramItem) {
			this.newTaggedValues = newTaggedValues;
		}

		public override Command Execute() {
			// Snapshot copies the current entries before Clear, because Clear would otherwise
			// empty the saved list too. Redo calls Execute, so this snapshot is retaken each time.
			oldTaggedValues = new List<TaggedValue>(DiagramItem.TaggedValues);

			DiagramItem.TaggedValues.Clear();
			foreach (var newItem in newTaggedValues)
			{
                DiagramItem.TaggedValues.Add(newItem);
            }

			return this;
		}

		/// <summary>
		/// Call only after Execute, since oldTaggedValues is null before then.
		/// </summary>
		public override void Undo() {
			DiagramItem.TaggedValues.Clear();
			foreach (var oldItem in oldTaggedValues)
			{
                DiagramItem.TaggedValues.Add(oldItem);
            }
		}

		public override void Redo() {
			Execute();
		}
	}
}
