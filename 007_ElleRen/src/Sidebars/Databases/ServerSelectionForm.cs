/*
 * A dialog around a ServerSelectionControl. Pressing OK stores the chosen server in
 * SelectedServer, which stays null after Cancel and is set to null when OK is pressed with no
 * server name.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Dialogs.Importing.Databases;

namespace ElleRen.Sidebars.Databases
{
    /// <summary>
    /// Chooses the database server that the database sidebar connects to.
    /// </summary>
    public class ServerSelectionForm : DialogForm
    {
        private readonly ServerSelectionControl serverSelectionControl = new ServerSelectionControl { Name = "serverSelectionControl", Dock = DockStyle.Fill };

        public DatabaseServer SelectedServer { get; private set; }

        public override string LocalizedFormName
        {
            get
            {
                return "ServerSelectionForm";
            }
        }

        public ServerSelectionForm()
        {
            var okButton = new Button { Name = "okButton", Text = "%%Buttons.Ok", DialogResult = DialogResult.OK, Size = new Size(75, 23) };
            var cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23) };
            // The control is read only when OK is clicked. An empty SelectedServerName gives null,
            // whatever the control's SelectedServer holds.
            okButton.Click += (s, e) => SelectedServer = serverSelectionControl.SelectedServerName.Length > 0 ? serverSelectionControl.SelectedServer : null;
            Controls.Add(serverSelectionControl);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new Size(452, 200);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ServerSelectionForm";
            // Called last, after every control, size and window option above is set.
            InitializeScalingAndTheme();
        }
    }
}
