using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for saving a project by name.
    /// </summary>
    public class SaveAsAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveAsAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SaveAsAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            // With no project open there is nothing to save under a new name, so no dialog is
            // shown.
            if (Context.Project == null)
                return;

            ElleRen.Core.IMainForm mainForm = Context.Processor.MainApplicationForm;
            MainForm modelerMainForm = mainForm as MainForm;
            if (modelerMainForm != null)
            { 
                // The method is async void, so the action returns before the user has picked a
                // name and the save has finished.
                await modelerMainForm.SaveAsAsync();
            }
        }
    }
}
