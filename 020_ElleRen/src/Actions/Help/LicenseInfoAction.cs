using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for showing the license information.
  /// </summary>
  public class LicenseInfoAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LicenseInfoAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public LicenseInfoAction(CommandContext context)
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
      var form = new Licensing.LicenseInfoForm();
      // The license dialog is modal and owned by the main form.
      form.ShowDialog(this.Context.Processor.MainApplicationForm);
    }
  }
}
