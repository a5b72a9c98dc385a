/*
 * Shows a timed notification at the bottom center of the main form and reports completion through
 * the action callback when the notification form closes. HasCallback is always true, and the close
 * handler fires the callback with a null argument.
 */
using ElleRen.Core.CommandProcessing;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.ApplicationNotification;

namespace ElleRen.Actions.Assistant
{
    public class ShowNotificationMessageAction : ApplicationAction
    {
        private string message;
        private int timeInSeconds;
        public override bool HasCallback
        {
            get
            {
                return true;
            }
        }

        public ShowNotificationMessageAction(CommandContext context, string message, int timeInSeconds)
            : base(context)
        {
            this.message = message;
            this.timeInSeconds = timeInSeconds;
        }
        protected override void PerformAction()
        {
            MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
            // When the main form is not a MainForm, no message is shown and the close handler
            // never runs, so the callback is not fired.
            if (mainForm != null)
                NotificationMessageForm.ShowMessage(mainForm, this.message, ContentAlignment.BottomCenter, this.timeInSeconds, this.Form_FormClosed);
        }
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Called once the message form has closed, after its timeout or an earlier close.
            this.ProcessCallback(null);
        }
    }
}
