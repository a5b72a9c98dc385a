/*
 * Opens the version manager as an MDI child of the main form, unless FindAndActivateMdiChild
 * reports that one already exists and activates it. The direct cast throws if the main form is not
 * a MainForm.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Versioning
{
	public class ModelVersionManagerAction : ApplicationAction
	{
		public ModelVersionManagerAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			MainForm mf = (MainForm)Context.Processor.MainApplicationForm;
			if (!mf.FindAndActivateMdiChild(typeof (VersionManagerForm)))
			{
				var form = new VersionManagerForm(mf, Context.Project);
				form.MdiParent = mf;
				form.Show();
			}
		}
	}
}
