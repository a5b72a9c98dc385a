using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Every tabbed document is closed through the main form.
	/// </summary>
	public class CloseAllTabsAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="CloseAllTabsAction"/> class.
		/// </summary>
		public CloseAllTabsAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			mainForm.CloseAllTabs();
		}
	}
}
