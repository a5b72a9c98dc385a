using ElleRen.Core;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    /// <summary>
    /// Saves the current project 
    /// </summary>
    public class SaveProjectAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveProjectAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SaveProjectAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            //No project => leave him
            if (Context.Project == null)
                return;
            
            ElleRen.Core.IMainForm sofwareIdeasMainForm = Context.Processor.MainApplicationForm;
            MainForm mainWindow = sofwareIdeasMainForm as MainForm;
            if(mainWindow != null)
            {
                // The target path comes from the first command argument and is not validated here.
                // It is saved directly, without prompting for a name.
                GarreTixPath fileName = Context.Argument<GarreTixPath>(0);
                await mainWindow.SaveAsAsync(fileName, false);
            }
        }
    }
}
