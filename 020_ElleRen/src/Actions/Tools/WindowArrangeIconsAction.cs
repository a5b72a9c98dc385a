using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for arranging the window icons.
  /// </summary>
  public class WindowArrangeIconsAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WindowArrangeIconsAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public WindowArrangeIconsAction(CommandContext context)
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
      // Only minimized MDI children are affected by ArrangeIcons.
      mainForm.LayoutMdi(MdiLayout.ArrangeIcons);
    }
  }
}
