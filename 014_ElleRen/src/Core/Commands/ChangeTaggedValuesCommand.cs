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
			// Snapshot copies the current entries before they are replaced. Redo calls Execute, so
			// this snapshot is retaken each time.
			oldTaggedValues = new List<TaggedValue>(DiagramItem.TaggedValues);

			DiagramItem.SetTaggedValues(newTaggedValues);

			return this;
		}

		/// <summary>
		/// Call only after Execute, since oldTaggedValues is null before then.
		/// </summary>
		public override void Undo() {
			DiagramItem.SetTaggedValues(oldTaggedValues);
		}

		public override void Redo() {
			Execute();
		}
	}
}
