/*
 * Shows the users returned by the client in a grid and lets them be added, edited, deleted, locked
 * and unlocked from toolbar buttons. The constructor builds the designer controls, localizes them,
 * then defines the grid columns. BindData fills one row per user in the same column order and
 * keeps each UserDefinition in the row's Tag, which GetSelectedUser reads back for the button
 * handlers. Client must be assigned before UpdateView or any button is used, as every data call
 * goes through it. Add, edit and delete reload the grid after a change; lock and unlock do not.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.GarreTixServiceReference;
using ElleRen.Core.Client;
using GarreTix.Localization;
using System.Collections.Generic;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls;

namespace EvnoRio.Gui.Forms.Users
{
    public partial class UsersView : UserControl, ILocalizable
    {
        /// <summary>
        /// Null until set from outside; a call through it before then throws
        /// NullReferenceException.
        /// </summary>
        private GarreTixClient client;
        public GarreTixClient Client
        {
            get { return client; }
            set { client = value; }
        }
        private GridColumn descriptionColumn;
        private GridColumn idColumn;
        private GridColumn lockedOutColumn;
        private GridColumn usernameColumn;
        private GridColumn creationDateColumn;
        private GridColumn lastLoginDateColumn;
        private GridColumn loginColumn;

        public string LocalizedFormName
        {
            get
            {
                return "UsersView";
            }
        }

        #region Initializer methods
        /// <summary>
        /// ApplyLocalization must run before InitializeGrid, because it assigns the localizer field
        /// that InitializeGrid hands to the grid; swapped, the grid would get null.
        /// </summary>
        public UsersView()
        {
            InitializeComponent();
            ApplyLocalization();
            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            InitializeGrid();
        }

        public void UpdateView()
        {
            BindData();
        }

        /// <summary>
        /// Column 0 is the fixed 20-pixel header column, and AddColumn appends after it, so this
        /// order must match the object array built in BindData: null, Name, Login, Description,
        /// CreationDate, LastLoginDate, IsLockedOut, Id.
        /// </summary>
        public void InitializeGrid()
        {
            usersGrid.Data.FixedColumns = 1;
            usersGrid.Data.Columns[0].BasicWidth = 20;
            usersGrid.Localizer = localizer;
            usernameColumn = usersGrid.AddColumn("Username", "Username");
            usernameColumn.IsEditable = true;
            usernameColumn.EditorType = ValueEditorType.TextBox;
            loginColumn = usersGrid.AddColumn("Login", "Login");
            loginColumn.IsEditable = true;
            loginColumn.EditorType = ValueEditorType.TextBox;
            descriptionColumn = usersGrid.AddColumn("Description", "Description");
            descriptionColumn.IsEditable = true;
            descriptionColumn.EditorType = ValueEditorType.TextBox;
            creationDateColumn = usersGrid.AddColumn("CreationDate", "CreationDate");
            creationDateColumn.IsEditable = false;
            creationDateColumn.EditorType = ValueEditorType.TextBox;
            lastLoginDateColumn = usersGrid.AddColumn("LastLoginDate", "LastLoginDate");
            lastLoginDateColumn.IsEditable = false;
            lastLoginDateColumn.EditorType = ValueEditorType.TextBox;
            lockedOutColumn = usersGrid.AddColumn("IsLockedOut", "IsLockedOut");
            lockedOutColumn.IsEditable = true;
            lockedOutColumn.EditorType = ValueEditorType.CheckBox;
            idColumn = usersGrid.AddColumn("Id", "Id");
            idColumn.IsEditable = false;
            idColumn.EditorType = ValueEditorType.TextBox;
        }

        private void BindData()
        {
            // Only the fixed header row is kept, so repeated refreshes replace rows instead of
            // adding duplicates.
            usersGrid.ClearNonFixedRows();
            var users = client.GetUsers(false);
            usersGrid.BeginUpdate();
            foreach (var user in users)
            {
                // The leading null fills the fixed column. A missing date stays a null cell
                // through ?.; a present one is shown in local time.
                var row = usersGrid.AddRow(new object[] { null, user.Name, user.Login, user.Description, user.CreationDate?.ToDateTime().ToLocalTime(), user.LastLoginDate?.ToDateTime().ToLocalTime(), user.IsLockedOut, user.Id });
                // Keeping the source object lets the handlers act on the full UserDefinition
                // rather than rebuilding it from cell text.
                row.Tag = user;
            }
            // Sizing runs inside the BeginUpdate/EndUpdate pair, after all rows exist, so widths
            // fit the loaded values.
            usersGrid.AutoSizeColumns();
            usersGrid.EndUpdate();
        }
        #endregion

        #region Click events
        private void addUserToolStripButton_Click(object sender, EventArgs e)
        {
            // Free licenses are fetched anew each time the dialog opens; using disposes the form
            // even if the server call throws.
            using (var f = new UserForm(client))
            {
                var freeLicenses = client.GetFreeLicenses();
                f.FreeLicenses.AddRange(freeLicenses);
                // On any result but OK nothing is sent and the grid is left as it was.
                if (f.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    client.SetUser(f.UserDefinition);
                    UpdateView();
                }
            }
        }

        private void lockUserToolStripButton_Click(object sender, EventArgs e)
        {
            UserDefinition selectedUser = GetSelectedUser();
            // && short-circuits, so no prompt appears when nothing is selected; only Yes leads to
            // the lock call.
            if (selectedUser != null &&
                Localizer.Instance.ShowLocalizedMessageBox("LockUser", selectedUser.Login, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                client.LockUser(selectedUser);
            }
        }

        private void unlockUserToolStripButton_Click(object sender, EventArgs e)
        {
            UserDefinition selectedUser = GetSelectedUser();
            if (selectedUser != null)
            {
                // Unlike lock and delete, this runs without asking for confirmation.
                client.UnlockUser(selectedUser);
            }
        }

        private void editUserToolStripButton_Click(object sender, EventArgs e)
        {
            UserDefinition selectedUser = GetSelectedUser();
            if (selectedUser != null)
            {
                using (var f = new UserForm(client, selectedUser))
                {
                    var freeLicenses = client.GetFreeLicenses();
                    f.FreeLicenses.AddRange(freeLicenses);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        client.SetUser(f.UserDefinition);
                        UpdateView();
                    }
                }
            }
        }

        private UserDefinition GetSelectedUser()
        {
            // Gives null when there is no current row or its Tag is not a UserDefinition; every
            // handler then does nothing.
            return usersGrid.CurrentRow?.Tag as UserDefinition;
        }

        private void deleteUserToolStripButton_Click(object sender, EventArgs e)
        {
            UserDefinition selectedUser = GetSelectedUser();
            if (selectedUser != null &&
                Localizer.Instance.ShowLocalizedMessageBox("DeleteUser", selectedUser.Login, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                client.DeleteUser(selectedUser);
                UpdateView();
            }
        }
        #endregion

        /// <summary>
        /// The localizer is kept in the field for InitializeGrid and the same instance is returned.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
    }
}
