using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for management of stereotypes.
  /// </summary>
  public class StereotypesManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="StereotypesManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public StereotypesManagerAction(CommandContext context)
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
      // The cast assumes the main application form is always a MainForm.
      MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
      StereotypesForm form = new StereotypesForm();
      // The dialog is modal and owned by the main form.
      form.ShowDialog(mainForm);
    }
  }
}
