using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for opening the online help.
  /// </summary>
  public class OnlineHelpAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OnlineHelpAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public OnlineHelpAction(CommandContext context)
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
      // The help URL is opened with the system's default handler.
      System.Diagnostics.Process.Start("http://www.modeler.example/en/help");
    }
  }
}
