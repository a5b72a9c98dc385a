/*
 * Opens a diagram loaded from the template library by its id. The diagram is linked back to the
 * template it came from, and its project gets a new command processor bound to the main form. Only
 * after that does the current processor navigate to the diagram.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Core;
using ElleRen;
using ElleRen.Resources;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions
{
	public class OpenDiagramTemplateAction : ApplicationAction
	{
		private string templateId;

		public OpenDiagramTemplateAction(CommandContext context, string templateId)
			: base(context)
		{
			this.templateId = templateId;
		}

		protected override void PerformAction()
		{
			DiagramTemplate template = DiagramTemplateLibrary.Default.LoadTemplate(templateId);
			Diagram diagram = template.Diagram;
			diagram.Template = template;

			ApplicationCommandProcessor commandProcessor = new ApplicationCommandProcessor(Context.Processor.MainApplicationForm, diagram.Project);
			// The new processor is registered on the diagram's own project before Navigate runs.
			diagram.Project.RegisterProcessor(commandProcessor);

			Context.Processor.Navigate(diagram);
		}
	}
}
