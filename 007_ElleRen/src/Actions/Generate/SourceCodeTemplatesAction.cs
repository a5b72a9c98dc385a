/*
 * Opens the source code template management window as an MDI child of the main form; unlike the
 * documentation templates window, it gets no project.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Generate
{
	public class SourceCodeTemplatesAction : ApplicationAction
	{
		public SourceCodeTemplatesAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			var form = (MainForm)Context.Processor.MainApplicationForm;
			var newForm = new ElleRen.Forms.Templates.SourceCode.TemplateManagementForm(form);
			newForm.MdiParent = form;
			newForm.Show();
		}
	}
}
