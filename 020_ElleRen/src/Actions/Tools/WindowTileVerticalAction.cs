using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for tiling the windows vertically.
  /// </summary>
  public class WindowTileVerticalAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WindowTileVerticalAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public WindowTileVerticalAction(CommandContext context)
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
      mainForm.LayoutMdi(MdiLayout.TileVertical);
    }
  }
}
