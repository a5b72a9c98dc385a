/*
 * Saves through the main window, but only when the processor's main application form is a
 * MainForm; otherwise nothing happens.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core.CommandProcessing;

    public class SaveAction : ApplicationAction
    {
        public SaveAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = this.Context.Processor.MainApplicationForm as MainForm;
            if (form != null)
            {
                form.Save();
            }
        }
    }
}
