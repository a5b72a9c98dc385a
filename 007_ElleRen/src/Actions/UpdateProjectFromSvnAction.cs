using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Svn;

namespace ElleRen.Actions
{
    /// <summary>
    /// Updates the current project from a SVN repository.
    /// </summary>
    public class UpdateProjectFromSvnAction : ApplicationAction
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateProjectFromSvnAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public UpdateProjectFromSvnAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            if (Context.Project != null)
            {
                MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;
                // The SVN step runs only when saving succeeds, so unsaved changes are never mixed
                // with the update.
                if (await ssidMainForm.SaveAsync())
                {
                    //Check if the project is a working copy of an SVN repository
                    using (SimSvnClient client = new SimSvnClient(ssidMainForm, Context.Project.Filename.ToString()))
                    {
                        if (client.IsWorkingCopy)
                        {
                            client.Update();
                        }
                    }
                }
            }
        }
    }
}
