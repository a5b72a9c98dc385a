/*
 * Builds a CreateCommand that adds a new formatted text box to the current diagram with project
 * visibility. The model item gets the project's default name for its type, and its diagram element
 * gets the default size. CenterRectangle then positions the element against the canvas's displayed
 * bounds.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Actions.Insert
{
	public class InsertTextBoxAction : CommandBuilderAction
	{
		public InsertTextBoxAction(CommandContext context)
			: base(context)
		{
		}

		public override Command BuildCommand()
		{
			var modelTextBox = new FormattedTextItem(Context.Project, Context.Project.GetDefaultName(typeof(FormattedTextItem), Stereotype.EmptyStereotype));
			// The command receives this diagram element, not the model item; size and position are
			// set on the element.
			var diagramTextBox = modelTextBox.CreateTypedDiagramElement();
			diagramTextBox.SetDefaultSize();
			diagramTextBox.Bounds = DrawingUtils.CenterRectangle(diagramTextBox.Bounds, Context.Processor.Canvas.DisplayedBounds);
			var createCommand = new CreateCommand(diagramTextBox, Context.Diagram, ElementProjectVisibility.Project);
			return createCommand;
		}
	}
}
