using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Starts a new tab group docked at the right for the active child.
	/// </summary>
	public class NewVerticalTabGroupAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="NewVerticalTabGroupAction"/> class.
		/// </summary>
		public NewVerticalTabGroupAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			mainForm.AddNewTabGroup(mainForm.ActiveMdiChild, DockStyle.Right);
		}
	}
}
