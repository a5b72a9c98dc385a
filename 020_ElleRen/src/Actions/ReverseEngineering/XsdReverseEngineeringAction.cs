using System.Windows.Forms;

using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Importing.Xsd;

namespace ElleRen.Actions.ReverseEngineering
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class XsdReverseEngineeringAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public XsdReverseEngineeringAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// No project null check is made; the import form receives whatever the context holds.
			ImportForm f = new ImportForm(Context.Project, Context.ContextFolder);

			// The project is also set through the property after construction.
			f.Project = Context.Project;
			f.ShowDialog();
		}
	}
}
