using System.Windows.Forms;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Sidebars
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class ShowSidebarAction : ApplicationAction
	{
		private string sidebarName;

		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public ShowSidebarAction(CommandContext context, string sidebarName) : base(context)
		{
			this.sidebarName = sidebarName;
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// The same call shows or hides, so repeating the action hides a visible sidebar again.
			Context.Processor.MainApplicationForm.ShowOrHideSideBarPanel(sidebarName);
		}
	}
}
