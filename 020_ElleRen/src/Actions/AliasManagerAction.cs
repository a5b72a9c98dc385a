/*
 * Opens the alias management window as an MDI child of the main form, or brings an already open
 * one to the front instead of creating a second.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Aliases;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class AliasManagerAction : ApplicationAction
	{
		public AliasManagerAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				if (!mainForm.FindAndActivateMdiChild(typeof(AliasManagementForm)))
				{
					new AliasManagementForm(mainForm, Context.Project) { MdiParent = mainForm }.Show();
				}
			}
		}
	}
}
