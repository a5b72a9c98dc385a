/*
 * Opens a WindowsForm built around the main form as a modal dialog owned by that form; if the main
 * application form is not a MainForm, no dialog appears.
 */
namespace ElleRen.Actions.Window
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Forms;

    public class ShowWindowsFormAction : ApplicationAction
    {
        public ShowWindowsFormAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = this.Context.Processor.MainApplicationForm as MainForm;
            if (form != null)
            {
                WindowsForm windowsForm = new WindowsForm(form);
                windowsForm.ShowDialog(form);
            }
        }
    }
}
