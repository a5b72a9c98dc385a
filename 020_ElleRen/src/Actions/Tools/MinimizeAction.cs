using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for minimizing the last activated window.
  /// </summary>
  public class MinimizeAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MinimizeAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public MinimizeAction(CommandContext context)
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
      if (mainForm.LastActivatedForm != null)
      {
        // Only the last activated window is minimized; the other child windows keep their state.
        mainForm.LastActivatedForm.WindowState = FormWindowState.Minimized;
      }
    }
  }
}
