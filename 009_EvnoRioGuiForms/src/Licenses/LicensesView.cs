/*
 * Shows the license files known to the server in a grid and lets the user add one from a .key file
 * or remove the selected one. The constructor localizes the control before building the grid,
 * because InitializeGrid hands the stored localizer to the grid. Client must be set before
 * UpdateView or either button is used. BindData keeps each LicenseFileInfo in its row's Tag, where
 * GetSelectedLicense reads it back, and both insert and remove end by reloading the rows through
 * UpdateView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Client;
using ElleRen.Core.GarreTixServiceReference;
using System.IO;

namespace EvnoRio.Gui.Forms.Licenses
{
    public partial class LicensesView : UserControl, ILocalizable
    {
        #region Fields

        /// <summary>
        /// Supplied through Client; BindData and both click handlers dereference it, so it must be
        /// assigned before the first UpdateView.
        /// </summary>
        private GarreTixClient client;

        private GridColumn licensesColumn;
        private GridColumn nameColumn;
        private GridColumn insertedDateColumn;
        private GridColumn validFromDateColumn;
        private GridColumn validToDateColumn;

        private SpecializedLocalizer localizer;
        #endregion

        #region Properties

        public GarreTixClient Client
        {
            get { return client; }
            set { client = value; }
        }

        #endregion

        #region ILocalizable Members

        public string LocalizedFormName
        {
            get
            {
                return "LicensesView";
            }
        }

        #endregion

        #region Constructors

        public LicensesView()
        {
            InitializeComponent();
            // Must precede InitializeGrid: that method copies localizer into the grid, and with
            // the order reversed the grid would receive null.
            ApplyLocalization();

            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            InitializeGrid();
        }

        #endregion

        #region Public Methods

        public void UpdateView()
        {
            BindData();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Column 0 is the fixed 20-pixel column; the five added columns follow as Name, Licenses,
        /// InsertedDate, ValidFrom, ValidTo, the order BindData's row arrays must match.
        /// </summary>
        public void InitializeGrid()
        {
            usersGrid.Data.FixedColumns = 1;
            usersGrid.Data.Columns[0].BasicWidth = 20;
            usersGrid.Localizer = this.localizer;

            nameColumn = usersGrid.AddColumn("Name", "Name");
            nameColumn.EditorType = ValueEditorType.TextBox;

            licensesColumn = usersGrid.AddColumn("Licenses", "Licenses");
            licensesColumn.IsEditable = true;
            licensesColumn.EditorType = ValueEditorType.TextBox;

            insertedDateColumn = usersGrid.AddColumn("InsertedDate", "InsertedDate");
            insertedDateColumn.IsEditable = false;
            insertedDateColumn.EditorType = ValueEditorType.TextBox;

            validFromDateColumn = usersGrid.AddColumn("ValidFrom", "ValidFrom");
            validFromDateColumn.IsEditable = false;
            validFromDateColumn.Type = typeof(DateTime);

            validToDateColumn = usersGrid.AddColumn("ValidTo", "ValidTo");
            validToDateColumn.IsEditable = false;
            validToDateColumn.Type = typeof(DateTime);
        }

        private void BindData()
        {
            usersGrid.ClearNonFixedRows();
            List<LicenseFileInfo> licenses = client.GetLicenseFiles(false);
            usersGrid.BeginUpdate();

            foreach (LicenseFileInfo licenseFileInfo in licenses)
            {
                // The leading null fills the fixed column; each date that is present is converted
                // to local time, while a missing one stays null through the ?. chain and becomes a
                // null cell value.
                GridRow row = usersGrid.AddRow(new object[] { null, licenseFileInfo.FileName, licenseFileInfo.LicenseCount, licenseFileInfo.InsertedDate?.ToDateTime().ToLocalTime(), licenseFileInfo.ValidFrom?.ToDateTime().ToLocalTime(), licenseFileInfo.ValidTo?.ToDateTime().ToLocalTime() });
                // Keeps the server object with the row so GetSelectedLicense can return it
                // directly.
                row.Tag = licenseFileInfo;
            }
            usersGrid.AutoSizeColumns();
            usersGrid.EndUpdate();
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Cancelling the dialog does nothing; on OK the whole file is read as text, sent to the
        /// server, and the grid is reloaded.
        /// </summary>
        private void insertLicenseToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "key";
                ofd.Filter = "License Key File|*.key";

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    string fileContent = File.ReadAllText(ofd.FileName);
                    client.InsertLicense(fileContent);
                    UpdateView();
                }
            }
            catch (NotAllowedActionException)
            {
                // Only a refusal from the server is caught and shown as an information message;
                // other exceptions from reading or inserting are not handled here.
                Localizer.Instance.ShowLocalizedMessageBox("InsertLicenseIsNotAllowed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns null when no row is current, or when the current row's Tag is not a
        /// LicenseFileInfo, since the as cast then yields null.
        /// </summary>
        private LicenseFileInfo GetSelectedLicense()
        {
            GridRow selectedRow = usersGrid.CurrentRow;
            if (selectedRow != null)
            {
                return selectedRow.Tag as LicenseFileInfo;
            }
            return null;
        }

        /// <summary>
        /// Does nothing without a selection; otherwise asks for confirmation with the file name as
        /// a message argument and removes by that name only on Yes.
        /// </summary>
        private void removeLicenseToolStripButton_Click(object sender, EventArgs e)
        {
            LicenseFileInfo selectedLicense = GetSelectedLicense();
            if (selectedLicense != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("RemoveLicense", selectedLicense.FileName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    client.RemoveLicense(selectedLicense.FileName);
                    UpdateView();
                }
            }
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        #endregion
    }
}
