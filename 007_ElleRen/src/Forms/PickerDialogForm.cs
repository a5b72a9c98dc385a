/*
 * Base for dialogs that wrap one list control given by a subclass, laying it out above
 * right-aligned OK and Cancel buttons. Both buttons close the dialog with their DialogResult, and
 * Enter and Escape press them.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Forms
{
    /// <summary>
    /// A dialog that shows one list control above its OK and Cancel buttons.
    /// </summary>
    public class PickerDialogForm : DialogForm
    {
        protected readonly Button okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        protected PickerDialogForm(string title, Control list, Size clientSize)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = clientSize;

            // The list keeps 8 pixels on three sides and 52 at the bottom for the button row; a
            // 400 by 300 client gives a 384 by 240 list. Its anchors let it grow with the dialog.
            list.SetBounds(8, 8, clientSize.Width - 16, clientSize.Height - 52);
            list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Both buttons sit 8 pixels from the bottom and right edges, 6 apart: OK at width -
            // 164 and Cancel at width - 83.
            okButton.SetBounds(clientSize.Width - 164, clientSize.Height - 34, 75, 26);
            cancelButton.SetBounds(clientSize.Width - 83, clientSize.Height - 34, 75, 26);
            okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { list, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>Closes the dialog with OK (a double click on the list's choice).</summary>
        protected void Accept()
        {
            // Lets subclasses close with OK without the button, for example on a double click in
            // the list.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
