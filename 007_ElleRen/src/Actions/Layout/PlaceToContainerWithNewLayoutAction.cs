/*
 * Builds one combined command that drops the elements being dragged into a container, after the
 * user picks a layout in a dialog. The container is looked up by Iid in the context project and
 * must report itself as a container. A layout command is computed over the container's nesting
 * area minus its padding. When no layout command results, the dragged elements are moved instead
 * so that they end up centred on the context point. The command that adds them to the container
 * always comes last. The method returns null when nothing is dragged, the container is missing or
 * not a container, or the dialog is cancelled.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Layouts;
using ElleRen.Core.Commands;

namespace ElleRen.Actions.Layout {
	public class PlaceToContainerWithNewLayoutAction : CommandBuilderAction {
		/// <summary>
		/// Iid of the target container; it is resolved against the project only when the command is
		/// built, not when the action is created.
		/// </summary>
		private readonly string containerIid;

		public PlaceToContainerWithNewLayoutAction(CommandContext context, string iid) : base(context) {
			containerIid = iid;
		}

		public PlaceToContainerWithNewLayoutAction(CommandContext context, IConcreteDiagramElement element) : base(context) {
			containerIid = element?.Iid;
		}

		public override Command BuildCommand() {
			IList<IConcreteDiagramElement> selectedElements = Context.Processor.DraggedElements;
			if (selectedElements == null || selectedElements.Count == 0)
				return null;
			// Any null link in this chain leaves the container null, so the method falls through
			// and returns null.
			IConcreteDiagramElement container = Context?.Processor?.ContextProject?.FindConcreteElement(containerIid);
			if (container != null && container.IsContainer) {
				LayoutChoiceForm layoutChoiceForm = new LayoutChoiceForm();
				if (layoutChoiceForm.ShowDialog() == DialogResult.OK) {
					List<Command> commands = new List<Command>();
					// Shrinks the nesting area by the container's padding, so the layout stays
					// inside the padded border.
					var area = DrawingUtils.DeflateRectangle(container.GetContainerNestingArea(), container.Style.Padding, SizeF.Empty);
					// The layout runs over the context selection, not over the dragged list; it
					// may be null, and then the move below is used.
					Command layoutCommand = AutoLayoutCommands.GetCommand(layoutChoiceForm.SelectedLayoutType, Context.Diagram, Context.Processor.ContextSelection, area);
					if (layoutCommand != null) {
						commands.Add(layoutCommand);
					}
					// Without a context point the target becomes (0, 0).
					PointF location = Context.Processor.ContextPoint.GetValueOrDefault();
					RectangleF selectedElementsBounds = ElementGroup.GetGroupBounds(selectedElements);
					PointF center = DrawingUtils.GetCenter(selectedElementsBounds);
					if (layoutCommand == null) {
						// Shifts the group so its centre lands on the target; for example, bounds
						// (10, 10, 100, 50) have centre (60, 35), and with target (200, 100) the
						// shift is (140, 65).
						MoveCommand moveCommand = new MoveCommand(selectedElements, location.X - center.X, location.Y - center.Y);
						commands.Add(moveCommand);
					}
					Command addToParentContainerCommand = ContainerHelper.AddToContainer(Context.Processor.Canvas, Context.Diagram, container, container, selectedElements, true, true);
					commands.Add(addToParentContainerCommand);
					// The layout or move comes before the add-to-container step, so the elements
					// are already placed when they are added.
					return new CombinedCommand("PlaceToContainerWithNewLayout", commands);
				}
			}
			return null;
		}
	}
}
