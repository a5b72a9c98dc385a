/*
 * Wraps a ConnectionControl in a modal dialog; clicking OK copies the control's connection string
 * and database into the two properties, which the caller reads after the dialog closes. Cancel
 * leaves them unchanged.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;
using System.ComponentModel;

namespace ElleRen.Sidebars.Databases
{
    public partial class ConnectionForm : DialogForm
    {

        /// <summary>
        /// Hidden keeps the designer from serializing this value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionString ConnetionString
        {
            get
            {
                return connetionString;
            }
            set
            {
                connetionString = value;
            }
        }

        private ConnectionString connetionString;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Database Database
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
            }
        }

        private Database database;

        public override string LocalizedFormName
        {
            get
            {
                return "ConnectionForm";
            }
        }

        public ConnectionForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            // Equal minimum and maximum heights fix the height at 150, so only the width resizes,
            // from 468 to 3000.
            SetMaximumSize(new System.Drawing.Size(3000, 150));
            SetMinimumSize(new System.Drawing.Size(468, 150));
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // This runs before the form closes through okButton's DialogResult.OK, so both values
            // are set by the time the dialog returns.
            connetionString = connectionControl.ConnectionString;
            database = connectionControl.TryGetDatabase(false);
        }
    }
}
