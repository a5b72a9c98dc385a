using System.Windows.Forms;

using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for sending a request.
  /// </summary>
  public class SendRequestAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SendRequestAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public SendRequestAction(CommandContext context)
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
      // The request form opens only for activated copies or official supporters; otherwise the
      // command does nothing.
      if (ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
      {
        var form = new SendRequestForm();
        // The dialog has no owner form, unlike most dialogs in these actions.
        form.ShowDialog();
      }
    }
  }
}
