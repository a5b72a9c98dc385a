/*
 * Shows the default names dialog modally, owned by and centred over the main window, and disposes
 * it on close; its result is not used.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools {
	public class DefaultNamesManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultNamesManagerAction"/> class.
		/// </summary>
		public DefaultNamesManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (DefaultNamesForm defaultNamesForm = new DefaultNamesForm()) {
				defaultNamesForm.Owner = mainForm;
				defaultNamesForm.ShowDialog(mainForm);
			}
		}
	}
}
