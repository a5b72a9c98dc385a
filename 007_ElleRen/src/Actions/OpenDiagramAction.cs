/*
 * Navigates the processor to the project's diagram with the id given at construction; the id is
 * looked up when the action runs, not when it is built.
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
