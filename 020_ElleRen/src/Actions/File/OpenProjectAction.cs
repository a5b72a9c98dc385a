/*
 * Keeps the file name given at construction and, when run, passes it with the main form to the
 * project helper, which opens that project.
 */
namespace ElleRen.Actions.File
{
    using ElleRen.Core.CommandProcessing;

    public class OpenProjectAction : ApplicationAction
    {
        private string fileName;

        public OpenProjectAction(CommandContext context, string fileName)
            : base(context)
        {
            this.fileName = fileName;
        }

        protected override void PerformAction()
        {
            // The as cast gives null instead of throwing when the main form is of another type.
            ProjectHelper.OpenProject(this.Context.Processor.MainApplicationForm as MainForm, this.fileName);
        }
    }
}
