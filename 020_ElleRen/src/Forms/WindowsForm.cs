/*
 * A dialog listing the main form's MainFormChild MDI children in a grid, one row per window with
 * its icon, caption and a slash-separated path of its diagram or folder. Each row's Tag holds its
 * form, which the Activate and Close buttons read back. Closing rebuilds the grid from the main
 * form's current children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms
{
	public class WindowsForm : DialogForm
	{
		private GridColumn windowIconColumn;
		private GridColumn nameColumn;
		MainForm mainForm;

		private IContainer components = null;
		private GarreTix.Controls.FastGrid.FastGrid windowsGrid;
		private Button activateButton;
		private Button closeButton;
		private Button cancelButton;

		public override string LocalizedFormName
		{
			get
			{
				return "WindowsForm";
			}
		}

        public WindowsForm(MainForm mainForm)
		{
			InitializeComponent();
			this.mainForm = mainForm;
			InitializeGrid(mainForm.GetMdiChildren().OfType<MainFormChild>());
		}

		private void InitializeGrid(IEnumerable<MainFormChild> forms)
		{
			SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

			// Multi-select overrides the designer value so several windows can be closed at once;
			// clearing first lets closeButton_Click reuse this method to refill the grid.
			windowsGrid.AllowMultiSelect = true;
            windowsGrid.Clear();
            // Row 0 and column 0 are the fixed header row and fixed column set in
            // InitializeComponent; the blank column takes the null first cell of each window row.
            windowsGrid.AddRow(false);
            windowsGrid.AddColumn("", "", 20);
            windowIconColumn = windowsGrid.AddColumn("Icon", "", 20);
            nameColumn = windowsGrid.AddColumn("Name", sl.Get("Name", true));
            pathColumn = windowsGrid.AddColumn("Path", sl.Get("Path", true));

            if (forms.Any())
            {
                foreach (var form in forms)
                {
                    GridRow row = windowsGrid.AddRow(
                        null,
                        form.Icon.ToBitmap(),
                        form.Text,
                        GetFullPath(form));
                    row.Tag = form;
                }
                // Index 1 selects the first window row, as index 0 is the header; with no windows,
                // this and the autosizing are skipped.
                windowsGrid.CurrentRowIndex = 1;
                windowsGrid.AutoSizeColumns();
            }
        }

        /// <summary>
        /// Only editor and folder overview forms get a path; any other form gets an empty string.
        /// </summary>
        private string GetFullPath(MainFormChild form)
        {
            if (form is EditorForm)
            {
                return GetPath(((EditorForm)form).Diagram);
            }
            else if (form is FolderOverviewForm)
            {
                return GetPath(((FolderOverviewForm)form).Folder);
            }
            else
            {
                return "";
            }
        }

        private string GetPath(Folder folder)
        {
            if (folder == null)
            {
                return "";
            }
            else
            {
                // Each level adds a slash and its name after its parent's path, so folder A in
                // root folder R, whose parent is null, gives /R/A.
                return GetPath(folder.ParentFolder) + "/" + folder.Name;
            }
        }

        private string GetPath(Diagram diagram)
        {
            if (diagram == null)
            {
                return "";
            }
            else
            {
                // Diagram D in folder /R/A gives /R/A/D; a diagram without a folder gives /D.
                return GetPath(diagram.Folder) + "/" + diagram.Name;
            }
        }

        #region Events

		private void activateButton_Click(object sender, EventArgs e)
		{
			if (windowsGrid.CurrentRow != null &&
                windowsGrid.CurrentRow.Tag is MainFormChild)
            {
                var form = (MainFormChild) windowsGrid.CurrentRow.Tag;
                if (form.MdiParent == mainForm)
                {
                    mainForm.ActivateMdiChildWithoutBlink(form);
                }
                else
                {
                    form.Activate();
                }
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            foreach (var row in windowsGrid.SelectedRows)
            {
                if (row != null &&
                    row.Tag is MainFormChild)
                {
                    ((MainFormChild)row.Tag).Close();
                }
            }
            // Rebuilt after closing, so only windows still open remain listed.
            InitializeGrid(mainForm.GetMdiChildren().OfType<MainFormChild>());
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        public GridColumn pathColumn { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.windowsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.activateButton = new Button();
            this.closeButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.windowsGrid.AllowAddNewRow = false;
            this.windowsGrid.AllowColumnDrag = false;
            this.windowsGrid.AllowMultiSelect = false;
            this.windowsGrid.AllowRowDrag = false;
            this.windowsGrid.AllowRowResizing = false;
            this.windowsGrid.AllowSort = true;
            this.windowsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.windowsGrid.BackColor = SystemColors.Window;
            this.windowsGrid.CurrentColumnIndex = -1;
            this.windowsGrid.CurrentRowIndex = -1;
            this.windowsGrid.DefaultRowHeight = 20;
            this.windowsGrid.EditStyle = EditStyle.Default;
            this.windowsGrid.ExtendLastColumn = false;
            this.windowsGrid.FixedCellEditStyle = EditStyle.None;
            this.windowsGrid.FixedColumns = 1;
            this.windowsGrid.FixedRows = 1;
            this.windowsGrid.Location = new Point(12, 12);
            this.windowsGrid.Name = "windowsGrid";
            this.windowsGrid.OffsetX = 0;
            this.windowsGrid.OffsetY = 0;
            this.windowsGrid.ShowColumnLines = true;
            this.windowsGrid.Size = new Size(362, 298);
            this.windowsGrid.TabIndex = 0;
            this.windowsGrid.VerticalTextInColumns = false;
            this.windowsGrid.Zoom = 1F;

            this.activateButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.activateButton.DialogResult = DialogResult.OK;
            this.activateButton.Location = new Point(380, 12);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new Size(75, 23);
            this.activateButton.TabIndex = 1;
            this.activateButton.Text = "##Activate";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new EventHandler(this.activateButton_Click);

            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.Location = new Point(380, 61);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "##Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);

            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(380, 287);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

            this.AcceptButton = this.activateButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(467, 322);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.windowsGrid);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WindowsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "WindowsForm";
            this.ResumeLayout(false);
        }
    }
}
