using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for closing the last activated window.
  /// </summary>
  public class CloseAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CloseAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public CloseAction(CommandContext context)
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
      // With no last activated window the action does nothing.
      if (mainForm.LastActivatedForm != null)
      {
        mainForm.LastActivatedForm.Close();
      }
    }
  }
}
