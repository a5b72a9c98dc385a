using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for checking for updates.
  /// </summary>
  public class CheckForUpdatesAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CheckForUpdatesAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public CheckForUpdatesAction(CommandContext context)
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
      // The false argument is passed to the update check as it is.
      Program.CheckForUpdate(false);
    }
  }
}
