using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for management of graphics.
  /// </summary>
  public class GraphicsManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="GraphicsManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public GraphicsManagerAction(CommandContext context)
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
      GraphicsForm form = new GraphicsForm(false);
      // The dialog is modal and owned by the main form; the constructor argument is passed as
      // false.
      form.ShowDialog(mainForm);
    }
  }
}
