/*
 * Shows one repository item's name, description, path and who created and last changed it. Only
 * files and solution definitions get editable text boxes; OK then sends the trimmed name and
 * description to the server through the client, while any other item kind shows everything
 * read-only and saves nothing.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.Client;
using ElleRen.Core.GarreTixServiceReference;

namespace EvnoRio.Gui.Forms.Repository
{
    /// <summary>
    /// The properties of a repository item (RepositoryBrowserControl): its name and description, which the server
    /// lets change for files and solutions, and who created and changed it when.
    /// </summary>
    public class RepositoryItemPropertiesForm : DialogForm
    {
        private readonly GarreTixClient client;
        private readonly IListedRepositoryItem item;
        private readonly TextBox nameTextBox = new TextBox { Location = new Point(100, 12), Width = 260 };
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(100, 40), Width = 260, Height = 60, Multiline = true };

        public RepositoryItemPropertiesForm(GarreTixClient client, IListedRepositoryItem item)
        {
            this.client = client;
            this.item = item;
            // Editability depends on the item's runtime type alone, and Save checks the same two
            // types, so the two must stay in step.
            bool editable = item is ListedFile || item is SolutionDefinition;
            nameTextBox.Text = item.Name;
            nameTextBox.ReadOnly = !editable;
            descriptionTextBox.Text = item.Description;
            descriptionTextBox.ReadOnly = !editable;
            var okButton = new Button { Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Location = new Point(204, 190) };
            var cancelButton = new Button { Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 190) };
            // Save runs from the OK button's click handler while the dialog is still open; the
            // DialogResult set on the button closes it afterwards.
            okButton.Click += (sender, e) => Save();
            // The creation and change user and date are joined with one space into plain labels
            // that cannot be edited.
            Controls.AddRange(new Control[] {
                new Label { Text = "##Name", Location = new Point(12, 15), AutoSize = true }, nameTextBox,
                new Label { Text = "##Description", Location = new Point(12, 43), AutoSize = true }, descriptionTextBox,
                new Label { Text = item.Path, Location = new Point(12, 110), AutoSize = true },
                new Label { Text = item.CreationUser + " " + item.CreationDate, Location = new Point(12, 135), AutoSize = true },
                new Label { Text = item.ChangeUser + " " + item.ChangeDate, Location = new Point(12, 160), AutoSize = true },
                okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(372, 225);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "##RepositoryItemProperties";
        }

        public override string LocalizedFormName => "RepositoryItemPropertiesForm";

        private void Save()
        {
            // Both texts are trimmed before sending, so "  Plan " is saved as "Plan"; the file
            // check comes first, and an item of neither type makes no call.
            if (item is ListedFile)
                client.SetFileInfo(item.Id, nameTextBox.Text.Trim(), descriptionTextBox.Text.Trim());
            else if (item is SolutionDefinition)
                client.SetSolutionInfo(item.Id, nameTextBox.Text.Trim(), descriptionTextBox.Text.Trim());
        }
    }
}
