using GarreTix.Common.Globalization;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class DefaultStyleSetAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public DefaultStyleSetAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Without an open project there is no style set to replace.
			if (Context.Project == null)
			{
				return;
			}

			// This replaces the whole style set and is not a command, so it cannot be undone
			// through the command processor.
			Context.Project.StyleSet = StyleSet.CreateDefaultStyleSet();

			// Repaints the active window so that elements show the new styles.
			Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
		}
	}
}
