/*
 * Hands the diagram in the command context to the shared export helper, which writes it out as an
 * image.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Exporting;
namespace ElleRen.Actions
{
	public class ExportToImageAction : ApplicationAction
	{
		public ExportToImageAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			ExportUtils.ExportDiagram(Context.Diagram);
		}
	}
}
