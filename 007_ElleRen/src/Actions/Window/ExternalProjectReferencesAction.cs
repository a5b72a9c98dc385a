/*
 * Shows the external project references window modelessly. The main form is passed through an
 * as-cast, so any form other than a MainForm arrives as null.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Window
{
	public class ExternalProjectReferencesAction : ApplicationAction
	{
		public ExternalProjectReferencesAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			ExternalProjectReferencesForm form = new ExternalProjectReferencesForm(Context.Processor.MainApplicationForm as MainForm);
			form.Show();
		}
	}
}
