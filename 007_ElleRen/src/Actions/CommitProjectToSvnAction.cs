using ElleRen.Core.CommandProcessing;
using ElleRen.Svn;

namespace ElleRen.Actions
{
  /// <summary>
  /// Saves the project, then commits its file to Subversion.
  /// </summary>
  public class CommitProjectToSvnAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitProjectToSvnAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public CommitProjectToSvnAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override async void PerformAction()
    {
      // Nothing happens without an open project.
      if (Context.Project != null)
      {
        MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;

        // The commit runs only if saving succeeded; a cancelled or failed save skips it. Being
        // async void, exceptions here reach the UI thread unobserved by the caller.
        if (await mainForm.SaveAsync())
        {
          // The client is disposed after the commit completes.
          using (SimSvnClient client = new SimSvnClient(mainForm, Context.Project.Filename.FullName))
          {
            client.Commit();
          }
        }
      }
    }
  }
}
