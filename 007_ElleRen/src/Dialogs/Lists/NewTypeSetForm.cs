using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Lists
{
    /// <summary>Asks for the name of a new type set; TypeSetName holds it after OK.</summary>
    public class NewTypeSetForm : DialogForm
    {
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public NewTypeSetForm()
        {
            Controls.Add(nameTextBox);
            Controls.Add(new Label { Name = "nameLabel", Text = "Name:", Dock = DockStyle.Top, AutoSize = true });
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(320, 100);
            nameTextBox.TextChanged += (s, e) => okButton.Enabled = TypeSetName.Length > 0;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "NewTypeSet";

        public string TypeSetName => nameTextBox.Text.Trim();
    }
}
