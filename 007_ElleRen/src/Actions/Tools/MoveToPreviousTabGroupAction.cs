using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Moves the active MDI child into the previous tab group.
	/// </summary>
	public class MoveToPreviousTabGroupAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="MoveToPreviousTabGroupAction"/> class.
		/// </summary>
		public MoveToPreviousTabGroupAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			mainForm.MoveToPreviousTabGroup(mainForm.ActiveMdiChild);
		}
	}
}
