using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Moves the active MDI child into the next tab group.
	/// </summary>
	public class MoveToNextTabGroupAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="MoveToNextTabGroupAction"/> class.
		/// </summary>
		public MoveToNextTabGroupAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			mainForm.MoveToNextTabGroup(mainForm.ActiveMdiChild);
		}
	}
}
