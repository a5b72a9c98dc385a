using ElleRen.Core.CommandProcessing;
using ElleRen.CustomDiagramCreation;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for management of custom diagrams.
  /// </summary>
  public class CustomDiagramManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomDiagramManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public CustomDiagramManagerAction(CommandContext context)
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
      // Only one custom diagram manager window is kept; an existing one is activated instead of a
      // second being opened.
      if (mainForm.FindAndActivateMdiChild(typeof(CustomDiagramManagerForm)) == false)
      {
        // The project passed in may be null here, because no project check is made before this
        // call.
        CustomDiagramManagerForm form = new CustomDiagramManagerForm(mainForm, this.Context.Project);
        form.MdiParent = mainForm;
        form.Show();
      }
    }
  }
}
