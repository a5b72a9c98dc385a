/*
 * Shows a timed notification message at the bottom center of the main form as an asynchronous
 * action. The action reports completion through ProcessCallback only when the message form closes.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using System.Drawing;
using ElleRen.Controls.ApplicationNotification;

namespace ElleRen.Actions.Assistant
{
    public class ShowNotificationMessageAction : ApplicationAction
    {
        private string message;
        private int timeInSeconds;

        /// <summary>
        /// True here pairs with the closing handler below, which calls ProcessCallback once the
        /// message form has closed.
        /// </summary>
        public override bool IsAssynchronous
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
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;

            // Without a MainForm, no message is shown and the closing handler never runs.
            if (mainForm != null)
            {
                NotificationMessageForm.ShowMessage(mainForm, message, ContentAlignment.BottomCenter, timeInSeconds, Form_FormClosed);
            }
        }

        void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ProcessCallback(null);
        }
    }
}
