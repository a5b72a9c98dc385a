/*
 * Brings the given form to the front through the main form's ActivateMdiChildWithoutBlink; the
 * cast means the main application form must be a MainForm.
 */
namespace ElleRen.Actions.Window
{
    using System.Windows.Forms;

    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;

    public class ActivateWindowAction : ApplicationAction
    {
        private readonly Form form;

        public ActivateWindowAction(CommandContext context, Form form)
            : base(context)
        {
            this.form = form;
        }

        protected override void PerformAction()
        {
            ((MainForm)this.Context.Processor.MainApplicationForm).ActivateMdiChildWithoutBlink(this.form);
        }
    }
}
