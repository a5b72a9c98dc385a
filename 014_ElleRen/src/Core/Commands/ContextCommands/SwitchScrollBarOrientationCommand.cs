/*
 * Swaps a diagram element's width and height around its centre as an undoable command. Execute
 * stores both the current and the swapped bounds, and Undo and Redo reapply one of the stored
 * rectangles, so Execute must run before either of them.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.CommandArguments;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.Commands.ContextCommands {
	public class SwitchScrollBarOrientationCommand : Command, IDiagramItemLifeCycleCommand {
		private RectangleF originalBounds;
		private RectangleF newBounds;

		public IElementEditor DiagramControl { get; private set; }
		/// <summary>
		/// The element is the parameter handed to the base constructor, cast back on each access.
		/// </summary>
		public Projecting.IConcreteDiagramElement Element => (Projecting.IConcreteDiagramElement)Parameter;
		public Diagram Diagram => Element.ParentDiagram;

		public SwitchScrollBarOrientationCommand(Projecting.IConcreteDiagramElement element, IElementEditor diagramControl)
			: base(element) {
			DiagramControl = diagramControl;
		}

		public override Command Execute() {
			originalBounds = Element.Bounds;
			newBounds = GetSwitchedBounds(originalBounds);
			ApplyBounds(newBounds);

			return this;
		}

		public override void Undo() {
			ApplyBounds(originalBounds);
		}

		public override void Redo() {
			ApplyBounds(newBounds);
		}

		/// <summary>
		/// For example, (0, 0, 100, 20) has its centre at (50, 10), so it becomes (40, -40, 20,
		/// 100), keeping that same centre.
		/// </summary>
		private static RectangleF GetSwitchedBounds(RectangleF bounds) {
			float cx = bounds.Left + bounds.Width / 2f;
			float cy = bounds.Top + bounds.Height / 2f;

			float newW = bounds.Height;   // was height → becomes width
			float newH = bounds.Width;    // was width  → becomes height

			return new RectangleF(
				cx - newW / 2f,
				cy - newH / 2f,
				newW,
				newH
			);
		}

		private void ApplyBounds(RectangleF bounds) {
			Element.ChangeBoundsOnUserAction(bounds, true);
		}
	}
}
