using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.DesignPatterns;

namespace ElleRen.Actions.Tools {
	/// <summary>
	/// Passes the current selection to the design pattern creator with the main form as owner.
	/// </summary>
	public class CreateDesignPatternAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="CreateDesignPatternAction"/> class.
		/// </summary>
		public CreateDesignPatternAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			DesignPatternUtils.CreateDesignPattern(Context.Processor.MainApplicationForm, Context.GetSelectedElements());
		}
	}
}
