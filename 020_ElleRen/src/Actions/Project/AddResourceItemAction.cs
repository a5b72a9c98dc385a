using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Commands;
using ElleRen.Dialogs.ResourceEditor;
using ElleRen.Core.Commands;

namespace ElleRen.Actions.Project
{
  /// <summary>
  /// Class that represents the action for adding a resource item.
  /// </summary>
  public class AddResourceItemAction : CommandBuilderAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AddResourceItemAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public AddResourceItemAction(CommandContext context)
      : base 
      (
        context
      )
    {
    }
    
		/// <summary>
		/// Builds the command.
		/// </summary>
		/// <returns>The command.</returns>
		public override GarreTix.Common.Commands.Command BuildCommand()
		{
			AddResourceForm form = new AddResourceForm(this.Context.Project);
			// The resource is added only when the dialog is confirmed.
			if (form.ShowDialog() == DialogResult.OK)
			{
				// The item goes into the context folder, which is created if it does not exist
				// yet.
				return new AddResourceItemCommand(this.Context.Processor.GetOrCreateContextFolder(), form.Result);
			}
			// Null means no command is run when the dialog is cancelled.
			return null;
		}
  }
}
