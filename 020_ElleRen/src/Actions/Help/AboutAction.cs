using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for showing the about dialog.
  /// </summary>
  public class AboutAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AboutAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public AboutAction(CommandContext context)
      : base 
      (
        context
      )
    {
    }
    
    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      AboutForm dialog = new AboutForm();
      dialog.ShowDialog();
    }
  }
}
