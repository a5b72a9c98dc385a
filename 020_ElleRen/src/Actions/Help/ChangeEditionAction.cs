using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for changing the edition.
  /// </summary>
  public class ChangeEditionAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ChangeEditionAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public ChangeEditionAction(CommandContext context)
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
      // Changing the edition needs a restart, so the user must confirm first.
      if (Localizer.Instance.ShowLocalizedMessageBox
             (
              "ChangeEditionRestartProgram", 
              MessageBoxButtons.YesNo, MessageBoxIcon.Question
             ) == DialogResult.Yes)
      {
        // The edition is reset before the restart, so the new process starts without the old
        // edition.
        Program.ResetEdition();
        Program.Restart();
      }
    }
  }
}
