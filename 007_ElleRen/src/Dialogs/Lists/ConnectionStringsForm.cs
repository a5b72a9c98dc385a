using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.CustomLists;

namespace ElleRen.Dialogs.Lists
{
    /// <summary>
    /// The connection strings kept in the user's profile, one a row (name, kind, connection
    /// string), added, changed and removed in the grid; OK gives them to the connection string
    /// manager and writes its profile file (the databases' import and deployment dialogs offer them).
    /// </summary>
    public class ConnectionStringsForm : DialogForm
    {
        private readonly DataGridView connectionsGrid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            AllowUserToAddRows = true,
            AllowUserToDeleteRows = true
        };
        private readonly DataGridViewComboBoxColumn typeColumn = new DataGridViewComboBoxColumn { Name = "TypeColumn", HeaderText = "##Type", FillWeight = 40 };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public ConnectionStringsForm()
        {
            connectionsGrid.Columns.Add("NameColumn", "##Name");
            typeColumn.Items.AddRange(Enum.GetNames(typeof(ConnectionStringType)).Distinct().Cast<object>().ToArray());
            connectionsGrid.Columns.Add(typeColumn);
            connectionsGrid.Columns.Add("ConnectionStringColumn", "##ConnectionString");
            connectionsGrid.Columns[2].FillWeight = 160;
            foreach (var connection in ConnectionStringManager.Instance.ConnectionStrings)
                connectionsGrid.Rows.Add(connection.Name, connection.Type.ToString(), connection.FullString);
            Controls.Add(connectionsGrid);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(640, 320);
            Text = "##ConnectionStrings";
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "ConnectionStrings";

        /// <summary>Rows without a connection string are dropped; an unknown kind is kept as Unknown.</summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            var connections = ConnectionStringManager.Instance.ConnectionStrings;
            connections.Clear();
            foreach (DataGridViewRow row in connectionsGrid.Rows)
            {
                string value = Convert.ToString(row.Cells[2].Value);
                if (row.IsNewRow || string.IsNullOrWhiteSpace(value))
                    continue;
                var type = Enum.TryParse(Convert.ToString(row.Cells[1].Value), out ConnectionStringType parsed) ? parsed : ConnectionStringType.Unknown;
                connections.Add(new ConnectionString(type, Convert.ToString(row.Cells[0].Value), value, true));
            }
            var document = new XElement("connection-strings", connections.Select(x => new XElement("connection-string",
                new XAttribute("type", x.Type), new XAttribute("name", x.Name ?? ""), new XAttribute("value", x.FullString))));
            ApplicationProfile.Default.SaveStandardFileAsync(ApplicationProfileFileKind.ConnectionStrings, document.ToString());
        }
    }
}
