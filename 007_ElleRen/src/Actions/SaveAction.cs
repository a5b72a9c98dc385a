using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for saving a project.
    /// </summary>
    public class SaveAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SaveAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            // Only the application's own MainForm can save; any other main form is ignored.
            ElleRen.Core.IMainForm mainForm = Context.Processor.MainApplicationForm;
            MainForm modelerMainForm = mainForm as MainForm;
            if (modelerMainForm != null)
            {
                //project already exists, save it
                await modelerMainForm.SaveAsync();
            }
        }
    }
}
