using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class ShowStyleSetsManagerAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public ShowStyleSetsManagerAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// A host form that is not a MainForm cannot serve as MDI parent, so nothing happens.
			MainForm MainApplicationForm = this.Context.Processor.MainApplicationForm as MainForm;

			if (MainApplicationForm != null)
			{
				// Keeps a single manager window: an existing one is brought forward instead of
				// opening a duplicate.
				if (!MainApplicationForm.FindAndActivateMdiChild(typeof(StyleSetManagementForm)))
				{
					StyleSetManagementForm f = new StyleSetManagementForm(MainApplicationForm, Context.Project);
					f.MdiParent = MainApplicationForm;
					f.Show();
				}
			}
		}
	}
}
