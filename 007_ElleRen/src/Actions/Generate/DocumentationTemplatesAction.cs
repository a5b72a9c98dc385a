/*
 * Opens the documentation templates window for the current project as an MDI child of the main
 * form; the cast assumes the main application form is a MainForm.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Generate
{
	public class DocumentationTemplatesAction : ApplicationAction
	{
		public DocumentationTemplatesAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			var form = (MainForm)Context.Processor.MainApplicationForm;
			var newForm = new ElleRen.Forms.ProjectDocumenting.DocumentationTemplatesForm(form, Context.Project);
			newForm.MdiParent = form;
			newForm.Show();
		}
	}
}
