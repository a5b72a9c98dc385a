/*
 * Dialog that builds a MySQL connection string from server, port, database, user and password
 * fields. When OK is clicked, the handler wraps that text in a ConnectionString, which callers
 * read through the ConnectionString property after the dialog closes.
 */
using GarreTix.Controls.Base;
using GarreTix.Localization;
using System;
using System.Text;
using System.Windows.Forms;
using ElleRen.Core.CustomLists;

namespace ElleRen.Dialogs.Importing.Databases
{
    public partial class MySqlDatabaseSelectionForm : DialogForm, IDatabaseSelectionForm
    {
        #region Fields

        private ConnectionString connectionString;

        #endregion

        #region Properties

        public ConnectionString ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        #endregion

        #region Class Methods

        public MySqlDatabaseSelectionForm(string connectionString)
        {
            InitializeComponent();
        }

        public MySqlDatabaseSelectionForm()
            : this("")
        { }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The handler runs before the modal dialog returns, so the value is ready when
            // ShowDialog comes back with OK; a cancelled dialog leaves the field as it was.
            connectionString = new ConnectionString(ConnectionStringType.MySql, "", GetCurrentConnectionString(), true);
        }

        private string GetCurrentConnectionString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("Server=");
            builder.Append(serverNameTextBox.Text);
            builder.Append(";");

            // Port is written only when the box holds non-whitespace text. Example: server db,
            // blank port, database shop, user u, password p gives
            // Server=db;Database=shop;Uid=u;Pwd=p;
            if (!string.IsNullOrWhiteSpace(portTextBox.Text))
            {
                builder.Append("Port=");
                builder.Append(portTextBox.Text);
                builder.Append(";");
            }

            builder.Append("Database=");
            builder.Append(databaseNameTextBox.Text);
            builder.Append(";");

            builder.Append("Uid=");
            builder.Append(userTextBox.Text);
            builder.Append(";");

            builder.Append("Pwd=");
            builder.Append(passwordTextBox.Text);
            builder.Append(";");

            return builder.ToString();
        }

        #endregion

        #region ILocalizable Members

        public override string LocalizedFormName
        {
            get { return "MySqlDatabaseSelectionForm"; }
        }

        #endregion
    }
}
