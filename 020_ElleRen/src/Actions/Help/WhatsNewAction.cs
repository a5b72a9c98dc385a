using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for showing what's new.
  /// </summary>
  public class WhatsNewAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WhatsNewAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public WhatsNewAction(CommandContext context)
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
      // The what's-new view is chosen before the dialog is shown.
      dialog.ShowWhatsNew();
      dialog.ShowDialog();
    }
  }
}
