/*
 * Opens a given project file in the main window. The path is fixed at construction and passed,
 * with the main form, to ProjectHelper.OpenProjectAsync when the action runs.
 */
using System;
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
using ElleRen.Properties;
using ElleRen.Core;
using System.IO;

namespace ElleRen.Actions.File
{
    public class OpenProjectAction : ApplicationAction
    {
        private GarreTixPath fileName;
        
        public OpenProjectAction(CommandContext context, GarreTixPath fileName)
            : base(context)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Because this is async void, PerformAction returns to its caller before the project has
        /// finished opening.
        /// </summary>
        protected override async void PerformAction()
        {
            await ProjectHelper.OpenProjectAsync(this.Context.Processor.MainApplicationForm as MainForm, fileName);
        }
    }
}
