/*
 * Lays out a small fixed dialog for one named item: a name text box, a labelled value control
 * supplied by the subclass, and OK and Cancel buttons below it. The constructor places the value
 * control and derives the button row and the client height from its bottom edge. It also wires OK
 * to the abstract Apply, so a subclass copies the entered values out before the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Base of the small editors of one named item: a name row, one row for the value that goes
    /// with the name, and OK and Cancel; Apply writes the entered values when OK is pressed.
    /// </summary>
    public abstract class NameEditorForm : DialogForm
    {
        /// <summary>
        /// This is protected so that subclasses can fill it on construction and read it in Apply.
        /// </summary>
        protected readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Location = new System.Drawing.Point(100, 12), Width = 300, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

        protected NameEditorForm(string title, string valueLabel, Control valueControl)
        {
            valueControl.Location = new System.Drawing.Point(100, 42);
            valueControl.Width = 300;
            valueControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The value control's height decides where the buttons go: a control 20 high at y 42
            // ends at 62, so the buttons sit at 72 and the client area is 107 high.
            int buttonsTop = valueControl.Bottom + 10;
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(244, buttonsTop), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(325, buttonsTop), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Apply runs in the click handler before the form closes through DialogResult, and
            // Enter triggers the same click through AcceptButton.
            okButton.Click += (sender, e) => Apply();
            Controls.Add(new Label { Name = "nameLabel", Text = "Name:", AutoSize = true, Location = new System.Drawing.Point(12, 15) });
            Controls.Add(nameTextBox);
            Controls.Add(new Label { Name = "valueLabel", Text = valueLabel, AutoSize = true, Location = new System.Drawing.Point(12, 45) });
            Controls.Add(valueControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(412, buttonsTop + 35);
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
        }

        protected abstract void Apply();
    }
}
