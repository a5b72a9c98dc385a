using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Closes the current project through the main window.
  /// </summary>
  public class CloseProjectAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CloseProjectAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public CloseProjectAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Does nothing when the application form is not the main window type.
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null) mainForm.CloseProject();
    }
  }
}
