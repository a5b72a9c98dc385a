using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Creates a new project and fills it from an XMI file.
  /// </summary>
  public class NewProjectFromXmiAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NewProjectFromXmiAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public NewProjectFromXmiAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        // The project must exist before the import runs into it.
        // With a project open, the new project gets a window of its own, which takes the rest.
        MainForm projectForm = ProjectHelper.NewProjectWindow(mainForm);

        var action = new ImportXmiAction(new CommandContext(projectForm.ApplicationProcessor));
        try {
          action.Perform();
        }
        catch {
          // A failed import leaves no new, empty window behind; the error goes on to the program's error report.
          if (projectForm != mainForm) {
            // nothing of the file came in: the new project goes without the question to save it
            projectForm.Project.IsChanged = false;
            projectForm.Close();
          }
          throw;
        }

        // A blank result name leaves the default project name in place.
        if (!string.IsNullOrWhiteSpace(action.ProjectName)) projectForm.Project.Name = action.ProjectName;
      }
    }
  }
}
