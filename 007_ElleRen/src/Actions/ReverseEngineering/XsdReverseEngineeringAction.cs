/*
 * Shows the XSD import dialog for the project and context folder, with the main window as owner.
 * After the user confirms, at most the first seven created diagrams are opened, and
 * CreatedDiagrams is taken as non-null at that point.
 */
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Xsd;

namespace ElleRen.Actions.ReverseEngineering;

public class XsdReverseEngineeringAction(CommandContext context)
			: ApplicationAction(context)
{
	protected override void PerformAction()
	{
		using ImportForm importForm = new(this.Context.Project, this.Context.ContextFolder);

		importForm.Owner = this.Context.Processor.MainApplicationForm as Form;
		importForm.Project = this.Context.Project;
		var result = importForm.ShowDialog();
		if (result == DialogResult.OK)
		{
			// Display first few diagrams
			foreach (var diagram in importForm.CreatedDiagrams!.Take(7))
				this.Context.Processor.Navigate(diagram);
		}
	}
}
