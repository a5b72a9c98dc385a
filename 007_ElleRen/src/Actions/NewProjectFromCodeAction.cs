using ElleRen.Actions.ReverseEngineering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Creates a new project and fills it by reverse-engineering source code.
  /// </summary>
  public class NewProjectFromCodeAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NewProjectFromCodeAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public NewProjectFromCodeAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        // The project must exist before reverse engineering runs into it.
        // With a project open, the new project gets a window of its own, which takes the rest.
        mainForm = ProjectHelper.NewProjectWindow(mainForm);

        var action = new SourceCodeReverseEngineeringAction(new CommandContext(mainForm.ApplicationProcessor));
        action.Perform();

        // A blank result name leaves the default project name in place.
        if (!string.IsNullOrWhiteSpace(action.ProjectName)) mainForm.Project.Name = action.ProjectName;
      }
    }
  }
}
