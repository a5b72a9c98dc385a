/*
 * Shows the connection strings dialog modally over the main window and disposes it when closed;
 * the dialog result is ignored.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools {
	public class ConnectionStringsManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionStringsManagerAction"/> class.
		/// </summary>
		public ConnectionStringsManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (ConnectionStringsForm connectionStringsForm = new ConnectionStringsForm()) {
				connectionStringsForm.ShowDialog(mainForm);
			}
		}
	}
}
