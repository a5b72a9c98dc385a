using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for activation of a commercial license.
  /// </summary>
  public class ActivateCommercialLicenseAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ActivateCommercialLicenseAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public ActivateCommercialLicenseAction(CommandContext context)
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
      // The "as" cast below means the status refresh is skipped rather than failing if the main
      // form is not a MainForm.
      Program.ActivateSoftware(false);
      var form = this.Context.Processor.MainApplicationForm as MainForm;
      if (form != null)
      {
        // The displayed registration status is refreshed after activation, so it can show a
        // changed license.
        form.UpdateRegisteredStatus();
      }
    }
  }
}
