/*
 * Lets the user type a file name and turns it into a path inside the profile folder for the given
 * kind of file. The name is read from the text box each time FileName, FilePath or the private
 * full path is asked for, so these values follow the text. Closing with OK checks the name, asks
 * before an existing file is replaced, and creates the folder, so a caller reading FilePath after
 * OK can write there at once.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;

namespace ElleRen.Dialogs.CommonFileSaveDialog
{
    /// <summary>
    /// Asks for the name of a new profile file (a report, a graphic, a diagram template ...): the
    /// file goes into the profile folder of its kind, with DefaultFileExtension. FileName is the
    /// name typed (without folder and extension), FilePath the file's path.
    /// </summary>
    public class SimpleSaveDialog : DialogForm
    {
        /// <summary>
        /// Chooses the profile folder that FullPath combines the name with.
        /// </summary>
        private readonly ApplicationProfileFileKind fileKind;
        private readonly Label descriptionLabel = new() { Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new Padding(8) };
        private readonly TextBox nameTextBox = new() { Dock = DockStyle.Top };
        private readonly Button okButton = new() { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button cancelButton = new() { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public SimpleSaveDialog(ApplicationProfileFileKind fileKind)
        {
            this.fileKind = fileKind;
            Text = "Save";
            descriptionLabel.Text = "Name:";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 110);
            // Both buttons sit 8 pixels above the bottom edge: with a client width of 360, OK
            // spans x 190 to 265 and Cancel spans 275 to 350, and the bottom-right anchor keeps
            // them there when the size changes.
            okButton.SetBounds(ClientSize.Width - 170, ClientSize.Height - 32, 75, 24);
            cancelButton.SetBounds(ClientSize.Width - 85, ClientSize.Height - 32, 75, 24);
            var namePanel = new Panel { Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 0, 8, 0) };
            namePanel.Controls.Add(nameTextBox);
            // Docked controls are laid out from the last one added, so the label takes the top
            // edge and the name panel goes below it.
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(namePanel);
            Controls.Add(descriptionLabel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public override string LocalizedFormName => "SimpleSaveDialog";

        /// <summary>The extension of the file, without a leading dot.</summary>
        public string DefaultFileExtension { get; set; } = "";

        /// <summary>Where the file is saved; files go to the local profile.</summary>
        public FileLocation Location { get; set; } = FileLocation.Local;

        public string FileName
        {
            // Spaces around the typed name are dropped, so " report " gives "report".
            get => nameTextBox.Text.Trim();
            set => nameTextBox.Text = value;
        }

        /// <summary>The file on this computer that the name stands for.</summary>
        public GarreTixPath FilePath => new GarreTixPath(PathKind.LocalComputer, FullPath);

        private string FullPath
        {
            get
            {
                string name = FileName;
                // The extension is added only when it is missing, ignoring case: with
                // DefaultFileExtension "xml", "report" becomes "report.xml", while "Report.XML"
                // stays as typed.
                if (!string.IsNullOrEmpty(DefaultFileExtension) && !name.EndsWith("." + DefaultFileExtension, StringComparison.OrdinalIgnoreCase))
                    name += "." + DefaultFileExtension;
                return Path.Combine(ApplicationProfile.Default.GetFolder(fileKind), name);
            }
        }

        public void SetCustomTitleAndDescription(string title, string description)
        {
            Text = title;
            descriptionLabel.Text = description;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // An empty name or one with characters a file name cannot hold cancels the close
                // and puts the focus back in the name box, without a message.
                if (FileName.Length == 0 || FileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    e.Cancel = true;
                    nameTextBox.Focus();
                    return;
                }
                // The existing file's path is the message and the dialog's title is the caption;
                // any answer but OK keeps the dialog open so another name can be typed.
                if (File.Exists(FullPath) && MessageBox.Show(this, FullPath, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                // Does nothing when the folder is already there.
                Directory.CreateDirectory(Path.GetDirectoryName(FullPath));
            }
            base.OnFormClosing(e);
        }
    }
}
