using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for opening the website.
  /// </summary>
  public class WebsiteAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WebsiteAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public WebsiteAction(CommandContext context)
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
      // The URL is opened with the system's default handler.
      System.Diagnostics.Process.Start("http://www.modeler.example/");
    }
  }
}
