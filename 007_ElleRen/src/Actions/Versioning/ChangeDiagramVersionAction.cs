/*
 * Lets the user pick a model version in a modal dialog and, on OK, builds one combined command
 * that moves model elements and then the diagram to that version. The elements are those returned
 * by GetSelectedOrAllModelElementsFromDiagram. Null is returned when there is no diagram, when the
 * dialog is cancelled, or when no version is chosen.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Versioning;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Forms;

namespace ElleRen.Actions.Versioning
{
	public class ChangeDiagramVersionAction : CommandBuilderAction
	{
		public ChangeDiagramVersionAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Called to build the command.  Used by the CommandBuilderAction.
		/// </summary>
		/// <returns>The command to return</returns>
		public override Command BuildCommand()
		{
			Diagram diagram = Context.Diagram;
			if (diagram != null)
			{
				using (VersionPickerForm form = new VersionPickerForm(Context.Project))
				{
					// If the main application form is not a Form, the cast gives null and the
					// dialog is shown without an explicit owner.
					Form mainForm = Context.Processor.MainApplicationForm as Form;
					form.Owner = mainForm;
					if (form.ShowDialog(mainForm) == DialogResult.OK)
					{
						ModelVersion version = form.Version;
						if (version != null)
						{
							List<IModelElement> modelElements = Context.GetSelectedOrAllModelElementsFromDiagram();
							List<Command> commands = new List<Command>();
							
							// The element command is added only when there are elements. The
							// diagram command is always added, and it always comes last in the
							// combined command.
							if (modelElements.Count > 0)
								commands.Add(new ChangeItemModelVersionCommand(version, modelElements));

							commands.Add(new ChangeDiagramModelVersionCommand(diagram, version));

							return new CombinedCommand("ChangeDiagramVersion", commands);
						}
					}
				}
			}

			return null;
		}
	}
}
