using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for cascading the windows.
  /// </summary>
  public class WindowCascadeAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WindowCascadeAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public WindowCascadeAction(CommandContext context)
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
      // The layout covers all MDI children of the main form.
      mainForm.LayoutMdi(MdiLayout.Cascade);
    }
  }
}
