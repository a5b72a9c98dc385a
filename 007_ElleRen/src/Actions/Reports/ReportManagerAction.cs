/*
 * Opens a new report manager window for the current project as an MDI child of the main form;
 * unlike the macro manager, it creates a fresh window on every call.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Reports;

namespace ElleRen.Actions.Reports;

public class ReportManagerAction(CommandContext context)
			: ApplicationAction(context)
{
	protected override void PerformAction()
	{
		MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm!;
		ReportManagerForm form = new(mainForm, this.Context.Project);
		form.MdiParent = mainForm;
		form.Show();
	}
}
