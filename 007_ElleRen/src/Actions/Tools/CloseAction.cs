/*
 * Closes the window the user last worked in. First, the last activated window is closed if it is a
 * Form. Then the active MDI child is closed if it is a MainFormChild; otherwise the last activated
 * window is closed if it is one.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Tools {
	public class CloseAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="CloseAction"/> class.
		/// </summary>
		public CloseAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			if (mainForm.LastActivatedForm is Form) {
				((Form)mainForm.LastActivatedForm).Close();
			}
			// This check runs even after the first close, so one call can close two windows.
			IWin32Window w = mainForm.GetActiveMdiChild();
			MainFormChild child = w as MainFormChild;
			if (child != null) {
				child.Close();
			} else if (mainForm.LastActivatedForm is MainFormChild) {
				((MainFormChild)mainForm.LastActivatedForm).Close();
			}
		}
	}
}
