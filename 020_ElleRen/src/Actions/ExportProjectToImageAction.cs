/*
 * Batch-exports images for the current project, passing the diagrams currently open in the main
 * form; it does nothing without a project or a MainForm.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Exporting;
namespace ElleRen.Actions
{
	public class ExportProjectToImageAction : ApplicationAction
	{
		public ExportProjectToImageAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				ExportUtils.BatchExport(Context.Project, mainForm.GetOpenDiagrams());
			}
		}
	}
}
