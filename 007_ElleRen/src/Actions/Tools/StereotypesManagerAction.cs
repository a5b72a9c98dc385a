/*
 * Shows the stereotypes dialog modally over the main window and disposes it when it closes; its
 * result is ignored.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;
using ElleRen.Dialogs.Properties;

namespace ElleRen.Actions.Tools {
	public class StereotypesManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="StereotypesManagerAction"/> class.
		/// </summary>
		public StereotypesManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (StereotypesForm stereotypesForm = new StereotypesForm()) {
				stereotypesForm.ShowDialog(mainForm);
			}
		}
	}
}
