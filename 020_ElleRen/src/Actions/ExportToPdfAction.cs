/*
 * Hands the diagram in the command context to the shared export helper for export to PDF.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Exporting;
namespace ElleRen.Actions
{
	public class ExportToPdfAction : ApplicationAction
	{
		public ExportToPdfAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			ExportUtils.ExportToPdf(Context.Diagram);
		}
	}
}
