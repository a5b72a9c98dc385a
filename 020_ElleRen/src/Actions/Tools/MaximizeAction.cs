using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for maximizing the last activated window.
  /// </summary>
  public class MaximizeAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MaximizeAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public MaximizeAction(CommandContext context)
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
        // Only the last activated window changes; the other child windows keep their state.
        mainForm.LastActivatedForm.WindowState = FormWindowState.Maximized;
      }
    }
  }
}
