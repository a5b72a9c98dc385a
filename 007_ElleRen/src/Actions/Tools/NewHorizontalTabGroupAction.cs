using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Starts a new tab group docked at the bottom for the active child.
	/// </summary>
	public class NewHorizontalTabGroupAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="NewHorizontalTabGroupAction"/> class.
		/// </summary>
		public NewHorizontalTabGroupAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			mainForm.AddNewTabGroup(mainForm.ActiveMdiChild, DockStyle.Bottom);
		}
	}
}
