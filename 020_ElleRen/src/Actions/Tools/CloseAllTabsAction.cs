using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for closing all tabs.
  /// </summary>
  public class CloseAllTabsAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CloseAllTabsAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public CloseAllTabsAction(CommandContext context)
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
      MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
      // The cast assumes the main application form is always a MainForm.
      mainForm.CloseAllTabs();
    }
  }
}
