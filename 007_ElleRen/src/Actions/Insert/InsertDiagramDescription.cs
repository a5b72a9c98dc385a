/*
 * Builds a CreateCommand that adds a new diagram description to the current diagram with project
 * visibility. The command is only returned here, not run. The description takes the project's
 * default name for its type and a newly generated unique id.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Actions.Insert
{
	public class InsertDiagramDescription : CommandBuilderAction
	{
		public InsertDiagramDescription(CommandContext context)
			: base(context)
		{
		}

		public override Command BuildCommand()
		{
			// Without a project, the element cannot be named or given an id, so no command is
			// produced.
			if (Context?.Project == null) return null;

			var project = Context.Project;
			var description = new DiagramDescription(new AbstractDiagramDescription(project, project.GetDefaultName(typeof(DiagramDescription), Stereotype.EmptyStereotype), project.GenerateUniqueId(true)));
			description.SetDefaultSize();
			RectangleF bounds = Context.Diagram.GetBounds();
			// The description keeps its default size and is placed at the bottom-right corner of
			// the diagram's bounds: for bounds (0, 0, 400, 300), its top-left corner lands at
			// (400, 300).
			description.Bounds = new RectangleF(bounds.Right, bounds.Bottom, description.Width, description.Height);

			var createCommand = new CreateCommand(description, Context.Diagram, ElementProjectVisibility.Project);
			return createCommand;
		}
	}
}
