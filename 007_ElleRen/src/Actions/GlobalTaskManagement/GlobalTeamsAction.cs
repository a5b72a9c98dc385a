/*
 * Shows the global team management window, or brings forward an existing TeamManagementForm whose
 * data is global. If none is open, global task data is loaded with a client built on the main
 * form, and a new MDI child is shown for it.
 */
using ElleRen.Client.Gui.Helpers;
using ElleRen.Core.CommandProcessing;
using System;
using System.Windows.Forms;

namespace ElleRen.Actions.GlobalTaskManagement
{
	public class GlobalTeamsAction : ApplicationAction
	{
		public GlobalTeamsAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			var form = (MainForm)Context.Processor.MainApplicationForm;
			if (!form.FindAndActivateMdiChild(x => (x is ElleRen.Forms.ProjectManagement.TeamManagementForm) && ((ElleRen.Forms.ProjectManagement.TeamManagementForm)x).Data.IsGlobal))
			{
				try
				{
					var data = Context.Processor.LoadGlobalTasks(new ClientBuilder(form));
					// When loading returns null, the action stops without creating a form.
					if (data == null) return;
					var newForm = new ElleRen.Forms.ProjectManagement.TeamManagementForm(form, data);
					newForm.MdiParent = form;
					newForm.Show();
				}
				catch (Exception e) when (e.InnerException is Core.Client.NotAllowedActionException)
				{
					// Caught only when the inner exception is NotAllowedActionException; the user
					// sees an informational message instead of the window.
					GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("GlobalTasksAreNotAllowed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

		}
	}
}
