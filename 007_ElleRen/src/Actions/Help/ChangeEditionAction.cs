/*
 * Asks the user to confirm a restart. Only on Yes is the edition reset and the application
 * restarted; answering No leaves everything unchanged.
 */
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;

namespace ElleRen.Actions.Help
{
	public class ChangeEditionAction : ApplicationAction
	{
		public ChangeEditionAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Localizer.Instance.ShowLocalizedMessageBox("ChangeEditionRestartProgram", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				AppCore.ResetEdition();
				AppCore.Restart();
			}
		}
	}
}
