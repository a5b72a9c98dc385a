using ElleRen.Actions.ReverseEngineering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Creates a new project and fills it by reverse-engineering a database.
  /// </summary>
  public class NewProjectFromDatabaseAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NewProjectFromDatabaseAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public NewProjectFromDatabaseAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        // The project must exist before the database import runs into it.
        // With a project open, the new project gets a window of its own, which takes the rest.
        mainForm = ProjectHelper.NewProjectWindow(mainForm);

        var action = new DatabaseReverseEngineeringAction(new CommandContext(mainForm.ApplicationProcessor));
        action.Perform();

        // The project name is always replaced by the database name, even when it is empty.
        mainForm.Project.Name = action.DatabaseName;
      }
    }
  }
}
