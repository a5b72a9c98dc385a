using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Folders
{
    /// <summary>
    /// The properties of a folder: its name, changed through the project's commands on OK.
    /// </summary>
    public class FolderPropertiesForm : DialogForm
    {
        private readonly Folder folder;
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public FolderPropertiesForm(Folder folder)
        {
            this.folder = folder;
            var panel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.Add(nameTextBox);
            panel.Controls.Add(new Label { Name = "nameLabel", Text = "Name:", Dock = DockStyle.Top, AutoSize = true });
            Controls.Add(panel);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(320, 110);
            nameTextBox.Text = folder.Name;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "FolderProperties";

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (DialogResult == DialogResult.OK && name.Length > 0 && name != folder.Name)
                folder.Project.Execute(new RenameFolderCommand(folder, name));
            base.OnFormClosing(e);
        }
    }
}
