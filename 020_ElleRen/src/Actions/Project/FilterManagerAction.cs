using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Filter;

namespace ElleRen.Actions.Project
{
  /// <summary>
  /// Class that represents the action for management of filters.
  /// </summary>
  public class FilterManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FilterManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public FilterManagerAction(CommandContext context)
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
      // No single-instance check is made, so each invocation opens a new filter manager window.
      FilterManagerForm form = new FilterManagerForm(mainForm, this.Context.Project);
      form.MdiParent = mainForm;
      // The window is opened as an MDI child, not modally.
      form.Show();
    }
  }
}
