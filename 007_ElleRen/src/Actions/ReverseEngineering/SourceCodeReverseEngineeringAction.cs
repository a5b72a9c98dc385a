/*
 * Shows the source code import dialog modally over the main window, targeting a context folder
 * that the processor gets or creates. After a confirmed import, the project tree is refreshed and
 * at most the first seven created diagrams are opened. The dialog's recommended project name is
 * kept in ProjectName.
 */
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.SourceCode;

namespace ElleRen.Actions.ReverseEngineering;

public class SourceCodeReverseEngineeringAction(CommandContext context)
			: ApplicationAction(context)
{
	public string? ProjectName { get; private set; }

	protected override void PerformAction()
	{
		using ImportForm importForm = new(this.Context.Project, this.Context.Processor.GetOrCreateContextFolder());

		importForm.ActiveFolder = this.Context.ContextFolder;
		importForm.Owner = this.Context.Processor.MainApplicationForm as Form;
		var result = importForm.ShowDialog((Form)this.Context.Processor.MainApplicationForm!);
		if (result == DialogResult.OK)
		{
			this.Context.Processor.RefreshProjectTree();

			if (importForm.CreatedDiagrams != null)
			{
				// Display first few diagrams
				foreach (var diagram in importForm.CreatedDiagrams.Take(7))
					this.Context.Processor.Navigate(diagram);
				this.ProjectName = importForm.RecommendedProjectName;
			}
		}
	}
}
