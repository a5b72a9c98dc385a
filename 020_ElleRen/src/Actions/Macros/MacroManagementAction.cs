using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Macro;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for management of macros.
  /// </summary>
  public class MacroManagementAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MacroManagementAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public MacroManagementAction(CommandContext context)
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
      // Only one manager window is kept open; an existing one is brought to the front instead of a
      // second being created.
      if (mainForm.FindAndActivateMdiChild(typeof(MacroManagementForm)) == false)
      {
        MacroManagementForm form = new MacroManagementForm(mainForm);
        // The window is opened as an MDI child of the main form, not as a modal dialog.
        form.MdiParent = mainForm;
        form.Show();
      }
    }
  }
}
