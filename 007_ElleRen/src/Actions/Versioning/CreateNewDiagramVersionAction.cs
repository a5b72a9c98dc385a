/*
 * Copies the current diagram into a chosen model version directly, without building a command.
 * After the user picks a version, a Duplicator creates a copy with its own model, marks it as a
 * new version, and the UI navigates to it and refreshes the project tree.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;
using ElleRen.Forms;

namespace ElleRen.Actions.Versioning
{
	public class CreateNewDiagramVersionAction : ApplicationAction
	{
		public CreateNewDiagramVersionAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			Diagram diagram = Context.Diagram;
			if (diagram != null)
			{
				using (VersionPickerForm form = new VersionPickerForm(Context.Project))
				{
					form.Owner = Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
					if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						var version = form.Version;
						if (version != null)
						{
							Duplicator duplicator = new Duplicator();
							duplicator.SharedModelWithOriginal = false;
							duplicator.CreateRelationshipDiagram = false;
							duplicator.CreateNewVersion = true;
							duplicator.Version = version;
							// The copy is named after the source plus the version: diagram
							// "Orders" and version "V2" give "Orders_V2".
							DuplicationResult result = duplicator.DuplicateDiagram(diagram, diagram.Name + "_" + version.Name, null);
							Context.Processor.Navigate(result.DuplicatedDiagram);
							Context.Processor.RefreshProjectTree();
						}
					}
				}
			}
		}
	}
}
