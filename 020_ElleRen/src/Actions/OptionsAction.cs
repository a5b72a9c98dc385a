/*
 * Shows the options dialog modally over the main form, and applies a language change only when the
 * user confirms with OK and the dialog reports that the language changed.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Settings;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class OptionsAction : ApplicationAction
	{
		public OptionsAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				OptionsForm optionsForm = new OptionsForm(mainForm);
				if (optionsForm.ShowDialog(mainForm) == DialogResult.OK && optionsForm.LanguageChanged)
				{
					mainForm.ApplyLanguageChange();
				}
			}
		}
	}
}
