/*
 * Navigates to the diagram whose id was given at construction, looking it up in the current
 * project each time it runs.
 */
using ElleRen.Core.CommandProcessing;
namespace ElleRen.Actions
{
	public class OpenDiagramAction : ApplicationAction
	{
		private string diagramId;
		public OpenDiagramAction(CommandContext context, string diagramId)
			: base(context)
		{
			this.diagramId = diagramId;
		}
		protected override void PerformAction()
		{
			Context.Processor.Navigate(Context.Project.GetDiagramById(diagramId));
		}
	}
}
