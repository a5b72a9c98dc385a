/*
 * A fixed-size dialog with a date picker, OK and Cancel; the caller shows it and reads
 * SelectedDate after OK.
 */
using GarreTix.Controls.Base;

namespace EvnoRio.Gui.Forms.Messages
{
    /// <summary>Asks for the date up to which the server's messages are deleted (MessagesView).</summary>
    public class DeleteOldMessagesForm : DialogForm
    {
        /// <summary>
        /// The picker starts one month before today; AddMonths clamps to the month's last day, so
        /// on 31 March it starts at the end of February.
        /// </summary>
        private readonly DateTimePicker datePicker = new DateTimePicker { Location = new Point(12, 12), Width = 200, Value = DateTime.Today.AddMonths(-1) };

        public DeleteOldMessagesForm()
        {
            var okButton = new Button { Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Location = new Point(56, 48) };
            var cancelButton = new Button { Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel, Location = new Point(137, 48) };
            Controls.AddRange(new Control[] { datePicker, okButton, cancelButton });
            // Enter and Escape press OK and Cancel, which close the dialog through their
            // DialogResult.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(224, 83);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "##DeleteOldMessages";
        }

        /// <summary>Messages sent up to this date are deleted.</summary>
        public DateTime SelectedDate => datePicker.Value;

        public override string LocalizedFormName => "DeleteOldMessagesForm";
    }
}
