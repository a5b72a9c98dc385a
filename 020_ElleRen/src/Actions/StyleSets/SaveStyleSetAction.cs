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
	public class SaveStyleSetAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SaveStyleSetAction(CommandContext context) : base(context)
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

			// A project with no style set opens no save dialog.
			if (Context.Project.StyleSet != null)
			{
				FileDialogs.SaveFile(Context.Project.StyleSet);
			}
		}
	}
}
