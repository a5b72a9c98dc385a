using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Command used to change bounds of an element.
	/// </summary>
	public class SetBoundsCommand : Command
	{
		/// <summary>
		/// Parameter must implement IConcreteDiagramElement, or this cast throws.
		/// </summary>
		private IConcreteDiagramElement Item { get { return (IConcreteDiagramElement)Parameter; } }

		private RectangleF oldBounds;
		private RectangleF newBounds;

		/// <summary>
		/// Creates a new instance of <see cref="SetBoundsCommand"/> class.
		/// </summary>
		/// <param name="item">Item whose bounds will be changed.</param>
		/// <param name="bounds">New bounds.</param>
		public SetBoundsCommand(IConcreteDiagramElement item, RectangleF bounds)
			: base(item)
		{
			this.newBounds = bounds;
		}

		public override Command Execute()
		{
			// Capturing at Execute means Undo restores the bounds from the moment the command ran,
			// even if the element moved after the command was built.
			this.oldBounds = this.Item.Bounds;
			this.Item.Bounds = this.newBounds;

			return this;
		}

		public override void Undo()
		{
			this.Item.Bounds = this.oldBounds;
		}

		public override void Redo()
		{
			this.Item.Bounds = this.newBounds;
		}
	}
}
