/*
 * Shows a task's attachments in an editable grid, lets the user add local files, repository items
 * and web links, and remove, open or export them, and previews the current row's file in a media
 * viewer below the grid. Assigning Task rebuilds the rows from task.Attachments; after that,
 * additions, removals and edits live only in the grid rows, each row's Tag holding its
 * TaskAttachment, until GetTaskAttachments reads them back. Grid data changes are re-raised as
 * ContentChanged. The constructor must create the designer controls before InitializeGrid builds
 * the columns on them.
 */
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting.Management;
using EvnoRio.Gui.Forms.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElleRen.Forms.ProjectManagement
{
    public class TaskAttachmentControl : UserControl, ILocalizable
    {
        private GarreTix.Controls.FastGrid.GridColumn nameColumn;
        private GarreTix.Controls.FastGrid.GridColumn descriptionColumn;
        private GarreTix.Controls.FastGrid.GridColumn filenameColumn;
        /// <summary>
        /// Read by BindData for its Attachments and by the repository browser for Owner.Client; the
        /// Task property is the only place it is set.
        /// </summary>
        private Core.Projecting.Management.Task task;

        public event EventHandler ContentChanged;
        /// <summary>
        /// Called from attachmentGrid_DataChanged; with no subscribers the null-conditional invoke
        /// does nothing.
        /// </summary>
        public void OnContentChanged(EventArgs e)
        {
            ContentChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Hidden from the designer so it is neither shown nor serialized; each assignment clears
        /// and refills the grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Core.Projecting.Management.Task Task
        {
            get
            {
                return task;
            }
            set
            {
                task = value;
                BindData();
            }
        }

        private Button removeButton;
        private Button addButton;
        private Button addServerFileButton;
        private GarreTix.Controls.FastGrid.FastGrid attachmentGrid;
        private Button openButton;
        private Button exportToButton;
        private Button exportAllButton;
        private SplitContainer splitContainer;
        private Controls.MediaView.MediaViewer mediaViewer;
        private Button addWebLinkButton;

        public string LocalizedFormName => "TaskAttachmentControl";

        private IContainer components = null;

        public TaskAttachmentControl()
        {
            // InitializeComponent creates attachmentGrid, which InitializeGrid needs, so this
            // order is required.
            InitializeComponent();
            InitializeGrid();
            ApplyLocalization();
        }

        /// <summary>
        /// ClearNonFixedRows keeps the header row (FixedRows is 1), and BeginUpdate/EndUpdate batch
        /// the refill into one update.
        /// </summary>
        private void BindData()
        {
            attachmentGrid.BeginUpdate();
            attachmentGrid.ClearNonFixedRows();

            foreach (TaskAttachment attachment in task.Attachments)
            {
                attachmentGrid.AddRow(ConvertToRow(attachmentGrid, attachment), false);
            }

            attachmentGrid.EndUpdate();
        }

        private GarreTix.Controls.FastGrid.GridRow ConvertToRow(GarreTix.Controls.FastGrid.FastGrid grid, TaskAttachment attachment)
        {
            // The leading null fills the fixed 20-pixel column; the other three values follow the
            // order of the name, description and filename columns. The Tag keeps the attachment
            // object so edits can later be written back onto it.
            var r = new GarreTix.Controls.FastGrid.GridRow(grid.Data);
            r.SetValues(null, attachment.Name, attachment.Description, attachment.FileName);
            r.Tag = attachment;

            return r;
        }
        

        private void InitializeGrid()
        {
            SpecializedLocalizer l = Localizer.Instance?.GetLocalizer(this);
            // Without a localizer no columns are built and the three column fields stay null.
            if (l == null) return;

            attachmentGrid.ClearColumns();
            // The unlabeled fixed first column matches the null value ConvertToRow puts first.
            attachmentGrid.AddColumn(new GarreTix.Controls.FastGrid.GridColumn(attachmentGrid.Data, "", "", 20) { IsEditable = false, IsSortable = false });
            attachmentGrid.OffsetOnlyTreeColumn = true;
            attachmentGrid.FixedColumns = 1;

            nameColumn = attachmentGrid.AddEditableColumn("Name", l.Get("Name"), 150);
            nameColumn.Style = new GarreTix.Controls.FastGrid.GridStyle() { BackgroundColor = Color.Transparent };
            nameColumn.IsEditable = true;
            // With the designer width of 420 this gives Math.Min(420, 300) = 300.
            nameColumn.MaximumWidth = Math.Min(Width, 300);

            descriptionColumn = attachmentGrid.AddEditableColumn("Description", l.Get("Description"), 200);
            descriptionColumn.Style = new GarreTix.Controls.FastGrid.GridStyle() { BackgroundColor = Color.Transparent };
            descriptionColumn.IsEditable = true;
            descriptionColumn.MaximumWidth = Math.Min(Width, 300);

            // Unlike the two columns above, IsEditable is not set to true here.
            filenameColumn = attachmentGrid.AddEditableColumn("FileName", l.Get("FileName"), 200);
            filenameColumn.Style = new GarreTix.Controls.FastGrid.GridStyle() { BackgroundColor = Color.Transparent };
            filenameColumn.MaximumWidth = Math.Min(Width, 300);
        }

        

        private void addButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = Path.GetFileName(dlg.FileName);

                // A pick of C:\docs\plan.pdf gives the name plan.pdf, an empty description and the
                // full local path; only a grid row is added, not an entry in task.Attachments.
                var attachment = new TaskAttachment(fileName, "", new GarreTixPath(PathKind.LocalComputer, dlg.FileName));

                attachmentGrid.AddRow(ConvertToRow(attachmentGrid, attachment), false);
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            attachmentGrid.RemoveSelectedRows();
        }

        private void AddLinkButton_Click(object sender, EventArgs e)
        {
            // Uses the owner's client of the current task; the using block disposes the browser
            // form after the dialog closes.
            using (RepositoryBrowserForm browser = new RepositoryBrowserForm(Task.Owner.Client, RepositoryBrowserMode.SelectVirtual))
            {
                if (browser.ShowDialog(this) == DialogResult.OK)
                {
                    // Confirming the dialog with nothing selected adds no row.
                    if (browser.SelectedItem != null)
                    {
                        string fileName = browser.SelectedItem.Name;

                        var attachment = new TaskAttachment(fileName, "", browser.SelectedPath);
                        attachmentGrid.AddRow(ConvertToRow(attachmentGrid, attachment), false);
                        attachmentGrid.AutoSizeColumns();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the localizer it used so the caller can look up further texts.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var l = Localizer.Instance.GetControlLocalizer(this);

            l.AutoLocalizeControl(this);

            return l;
        }


        public List<TaskAttachment> GetTaskAttachments()
        {
            var res = new List<TaskAttachment>();

            // Starts at FixedRows to skip the header, so the result follows the grid's current
            // rows, edits and removals included.
            for (int i = attachmentGrid.FixedRows; i < attachmentGrid.Data.Rows.Count; i++)
            {
                res.Add(GetTaskAttachmentFromGrid(attachmentGrid.Data.Rows[i]));
            }

            return res;
        }

        private TaskAttachment GetTaskAttachmentFromGrid(GarreTix.Controls.FastGrid.GridRow row)
        {
            // Reusing the tagged attachment means edits are written onto the same object; a row
            // without a TaskAttachment tag gets a new one.
            var res = row.Tag as TaskAttachment;

            if (res == null)    
                res = new TaskAttachment();

            res.Name = row.GetCell(nameColumn).GetValueString();
            res.Description = row.GetCell(descriptionColumn).GetValueString();
            // FileName is read back as a GarreTixPath; if the cell holds any other type, the
            // attachment's FileName becomes null.
            res.FileName = row.GetCell(filenameColumn).Value as GarreTixPath;
             
            return res;
        }

        private void attachmentGrid_DataChanged(object sender, EventArgs e)
        {
            OnContentChanged(EventArgs.Empty);
        }

        private TaskAttachment GetSelectedAttachment()
        {
            // Yields null when no row is current or its Tag is not a TaskAttachment.
            return attachmentGrid.CurrentRow?.Tag as TaskAttachment;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            var attachment = GetSelectedAttachment();

            if (attachment != null)
                Core.ApplicationProfile.Default.OpenFileAsync(attachment.FileName);
        }
        private void exportToButton_Click(object sender, EventArgs e)
        {
            var attachment = GetSelectedAttachment();

            if (attachment != null)
            {
                SaveFileDialog dlg = new SaveFileDialog();

                // The path's own name becomes the suggested file name, and its extension the
                // default one, e.g. plan.pdf gives .pdf.
                dlg.FileName = attachment.FileName.Name;
                dlg.DefaultExt = Path.GetExtension(attachment.FileName.Name);


                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Core.ApplicationProfile.Default.ExportFileToAsync(attachment.FileName, dlg.FileName); 
                }
            }
        }

        private void exportAllButton_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so more than one row means at least one attachment.
            if (attachmentGrid.Data.Rows.Count > 1)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // Only the folder of the chosen name is used, e.g. D:\out\.folder gives D:\out.
                dlg.FileName = ".folder";

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    string folder = Path.GetDirectoryName(dlg.FileName);

                    for (int i = attachmentGrid.FixedRows; i < attachmentGrid.Data.Rows.Count; i++)
                    {
                        var attachment = attachmentGrid.Data.Rows[i].Tag as TaskAttachment;

                        // The target is built from the attachment's display name, not from its
                        // stored path.
                        string fileName = Path.Combine(folder, attachment.Name);
                        fileName = IOUtils.GetFreeFileName(fileName);

                        Core.ApplicationProfile.Default.ExportFileToAsync(attachment.FileName, fileName);
                    }
                }
            }
        }

        private void attachmentGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            var attachment = GetSelectedAttachment();

            if (attachment != null)
            {
                // When no attachment is current, the viewer keeps showing the previous file.
                mediaViewer.FileName = attachment.FileName?.FullName;
            }
        }

        private void AddWebLinkButton_Click(object sender, EventArgs e)
        {
            // A null result adds nothing.
            string? s = GarreTix.Controls.CommonDialogs.InputForm.ShowLocalizedInputBox(this, "AddLinkDialog", "Url");

            if (s != null)
            {
                var path = GarreTixPath.Parse(s);

                // The parsed path's Name becomes the attachment name, with an empty description.
                var attachment = new TaskAttachment(path.Name, "", path);
                attachmentGrid.AddRow(ConvertToRow(attachmentGrid, attachment), false);
                attachmentGrid.AutoSizeColumns();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid and a column of right-anchored buttons in the top panel of a
        /// horizontal split and the media viewer in the bottom panel. It sets the grid's single
        /// fixed header row that the row loops rely on, and wires addServerFileButton to
        /// AddLinkButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.addServerFileButton = new System.Windows.Forms.Button();
            this.attachmentGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.openButton = new System.Windows.Forms.Button();
            this.exportToButton = new System.Windows.Forms.Button();
            this.exportAllButton = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.mediaViewer = new ElleRen.Controls.MediaView.MediaViewer();
            this.addWebLinkButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(311, 90);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(106, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(311, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(106, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // addServerFileButton
            // 
            this.addServerFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerFileButton.Location = new System.Drawing.Point(311, 61);
            this.addServerFileButton.Name = "addServerFileButton";
            this.addServerFileButton.Size = new System.Drawing.Size(106, 23);
            this.addServerFileButton.TabIndex = 2;
            this.addServerFileButton.Text = "##AddServerFile";
            this.addServerFileButton.UseVisualStyleBackColor = true;
            this.addServerFileButton.Click += new System.EventHandler(this.AddLinkButton_Click);
            // 
            // attachmentGrid
            // 
            this.attachmentGrid.AllowAddNewRow = false;
            this.attachmentGrid.AllowColumnDrag = false;
            this.attachmentGrid.AllowDeleteRow = false;
            this.attachmentGrid.AllowEditing = true;
            this.attachmentGrid.AllowMultiSelect = false;
            this.attachmentGrid.AllowPasteRows = true;
            this.attachmentGrid.AllowRowDrag = false;
            this.attachmentGrid.AllowRowResizing = false;
            this.attachmentGrid.AllowSort = true;
            this.attachmentGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.attachmentGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.attachmentGrid.AutoScrollAreaSize = 20;
            this.attachmentGrid.BackColor = System.Drawing.SystemColors.Window;
            this.attachmentGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.attachmentGrid.CheckOnlyOnExactClick = false;
            this.attachmentGrid.ColumnAutoSize = false;
            this.attachmentGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.attachmentGrid.DefaultRowHeight = 25;
            this.attachmentGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Standard;
            this.attachmentGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.attachmentGrid.ExtendLastColumn = false;
            this.attachmentGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.attachmentGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.attachmentGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.attachmentGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.attachmentGrid.FixedColumns = 1;
            this.attachmentGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.attachmentGrid.FixedRows = 1;
            this.attachmentGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.attachmentGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.attachmentGrid.Location = new System.Drawing.Point(3, 3);
            this.attachmentGrid.Name = "attachmentGrid";
            this.attachmentGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.attachmentGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.attachmentGrid.OffsetOnlyTreeColumn = false;
            this.attachmentGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.attachmentGrid.ShowColumnLines = true;
            this.attachmentGrid.ShowRowLines = true;
            this.attachmentGrid.Size = new System.Drawing.Size(302, 214);
            this.attachmentGrid.SymbolColor = System.Drawing.Color.Black;
            this.attachmentGrid.TabIndex = 0;
            this.attachmentGrid.VerticalTextInColumns = false;
            this.attachmentGrid.DataChanged += new System.EventHandler(this.attachmentGrid_DataChanged);
            this.attachmentGrid.CurrentRowChanged += new System.EventHandler(this.attachmentGrid_CurrentRowChanged);
            // 
            // openButton
            // 
            this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openButton.Location = new System.Drawing.Point(311, 136);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(106, 23);
            this.openButton.TabIndex = 4;
            this.openButton.Text = "##Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // exportToButton
            // 
            this.exportToButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportToButton.Location = new System.Drawing.Point(311, 165);
            this.exportToButton.Name = "exportToButton";
            this.exportToButton.Size = new System.Drawing.Size(106, 23);
            this.exportToButton.TabIndex = 5;
            this.exportToButton.Text = "##ExportTo";
            this.exportToButton.UseVisualStyleBackColor = true;
            this.exportToButton.Click += new System.EventHandler(this.exportToButton_Click);
            // 
            // exportAllButton
            // 
            this.exportAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportAllButton.Location = new System.Drawing.Point(311, 194);
            this.exportAllButton.Name = "exportAllButton";
            this.exportAllButton.Size = new System.Drawing.Size(106, 23);
            this.exportAllButton.TabIndex = 6;
            this.exportAllButton.Text = "##ExportAll";
            this.exportAllButton.UseVisualStyleBackColor = true;
            this.exportAllButton.Click += new System.EventHandler(this.exportAllButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.addButton);
            this.splitContainer.Panel1.Controls.Add(this.exportAllButton);
            this.splitContainer.Panel1.Controls.Add(this.addWebLinkButton);
            this.splitContainer.Panel1.Controls.Add(this.exportToButton);
            this.splitContainer.Panel1.Controls.Add(this.attachmentGrid);
            this.splitContainer.Panel1.Controls.Add(this.openButton);
            this.splitContainer.Panel1.Controls.Add(this.removeButton);
            this.splitContainer.Panel1.Controls.Add(this.addServerFileButton);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mediaViewer);
            this.splitContainer.Size = new System.Drawing.Size(420, 400);
            this.splitContainer.SplitterDistance = 221;
            this.splitContainer.TabIndex = 7;
            // 
            // mediaViewer
            // 
            this.mediaViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaViewer.FileName = null;
            this.mediaViewer.Location = new System.Drawing.Point(0, 0);
            this.mediaViewer.Name = "mediaViewer";
            this.mediaViewer.Size = new System.Drawing.Size(420, 175);
            this.mediaViewer.TabIndex = 0;
            // 
            // addWebLinkButton
            // 
            this.addWebLinkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addWebLinkButton.Location = new System.Drawing.Point(311, 32);
            this.addWebLinkButton.Name = "addWebLinkButton";
            this.addWebLinkButton.Size = new System.Drawing.Size(106, 23);
            this.addWebLinkButton.TabIndex = 4;
            this.addWebLinkButton.Text = "##AddWebLink";
            this.addWebLinkButton.UseVisualStyleBackColor = true;
            this.addWebLinkButton.Click += new System.EventHandler(this.AddWebLinkButton_Click);
            // 
            // TaskAttachmentControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "TaskAttachmentControl";
            this.Size = new System.Drawing.Size(420, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
