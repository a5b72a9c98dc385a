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
	public class LoadStyleSetAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public LoadStyleSetAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			if (Context.Project == null)
			{
				return;
			}

			// Null means the dialog was cancelled or nothing was loaded; the current set is then
			// kept.
			var styleSet = FileDialogs.OpenFile();

			if (styleSet != null)
			{
				Context.Project.StyleSet = styleSet;

				Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
			}
		}
	}
}
