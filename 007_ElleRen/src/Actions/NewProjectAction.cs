using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Creates a new empty project in the main window.
  /// </summary>
  public class NewProjectAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NewProjectAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public NewProjectAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Does nothing when the application form is not the main window type.
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        ProjectHelper.NewProject(mainForm);
      }
    }
  }
}
