/*
 * Defines a dialog with three side-by-side panes: a grid of source elements, a grid of fields, and
 * a grid of target elements. Each pane sits in a group box with its own toolbar above its grid.
 * The first split container holds the source pane and a second split container, and that second
 * container divides the fields pane from the target pane. The fields toolbar has copy, move and
 * delete buttons. Each element toolbar has add and remove buttons and a drop-down holding a
 * clear-list item.
 */
namespace ElleRen.Dialogs.BatchTools.Fields
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using GarreTix;
    using GarreTix.Controls.Base;
    using GarreTix.Controls.FastGrid;
    using GarreTix.Localization;

    using ElleRen.Core;
    using ElleRen.Core.DiagramItems.Uml;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs;

    #endregion

    /// <summary>
    /// The constructor only builds the control tree, so every field below is usable once it
    /// returns.
    /// </summary>
    public class BatchFieldsForm : DialogForm
    {
        #region Declarations
        /// <summary>
        /// Disposed together with the form in Dispose, but only when it is non-null.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainer;
        private GroupBox fromElementsGroupBox;
        private SplitContainer splitContainer2;
        private GroupBox toElementsGroupBox;
        private GroupBox groupBox1;
        /// <summary>
        /// The left pane's grid, which sorts but allows no new rows, dragging or multi-select, and
        /// keeps one fixed row and one fixed column.
        /// </summary>
        private FastGrid fromElementsGrid;
        /// <summary>
        /// The middle grid, configured the same way as the two element grids.
        /// </summary>
        private FastGrid fieldsGrid;
        private FastGrid toElementsGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton addFromElementToolStripButton;
        private ToolStripButton removeFromElementToolStripButton;
        private ToolStrip toolStrip2;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton moveFieldsToolStripButton;
        private ToolStripButton deleteFieldsToolStripButton;
        private ToolStrip toolStrip3;
        private ToolStripButton addToElementToolStripButton;
        private ToolStripButton removeToElementToolStripButton;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem clearListToolStripMenuItem;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem toolStripMenuItem1;
        #endregion

        #region Properties

        /// <summary>
        /// Always returns the fixed name "BatchFields", whatever the state of the form.
        /// </summary>
        public override String LocalizedFormName
        {
            get
            {
                return "BatchFields";
            }
        }

        #endregion

        #region Construction - Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchFieldsForm"/> class.
        /// </summary>
        public BatchFieldsForm ()
        {
            // Creates every control and nests them inside the split containers; the fields hold
            // null until this runs.
            InitializeComponent();
        }
        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>         
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the container; the base form is released in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchFieldsForm));
            splitContainer = new System.Windows.Forms.SplitContainer();
            fromElementsGroupBox = new System.Windows.Forms.GroupBox();
            fromElementsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            addFromElementToolStripButton = new System.Windows.Forms.ToolStripButton();
            removeFromElementToolStripButton = new System.Windows.Forms.ToolStripButton();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            groupBox1 = new System.Windows.Forms.GroupBox();
            fieldsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            moveFieldsToolStripButton = new System.Windows.Forms.ToolStripButton();
            deleteFieldsToolStripButton = new System.Windows.Forms.ToolStripButton();
            toElementsGroupBox = new System.Windows.Forms.GroupBox();
            toElementsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            toolStrip3 = new System.Windows.Forms.ToolStrip();
            addToElementToolStripButton = new System.Windows.Forms.ToolStripButton();
            removeToElementToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            clearListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(splitContainer)).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            fromElementsGroupBox.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox1.SuspendLayout();
            toolStrip2.SuspendLayout();
            toElementsGroupBox.SuspendLayout();
            toolStrip3.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainer.Location = new System.Drawing.Point(12, 12);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(fromElementsGroupBox);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(splitContainer2);
            splitContainer.Size = new System.Drawing.Size(675, 372);
            splitContainer.SplitterDistance = 206;
            splitContainer.TabIndex = 3;
            // 
            // fromElementsGroupBox
            // 
            fromElementsGroupBox.Controls.Add(fromElementsGrid);
            fromElementsGroupBox.Controls.Add(toolStrip1);
            fromElementsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            fromElementsGroupBox.Location = new System.Drawing.Point(0, 0);
            fromElementsGroupBox.Name = "fromElementsGroupBox";
            fromElementsGroupBox.Size = new System.Drawing.Size(206, 372);
            fromElementsGroupBox.TabIndex = 0;
            fromElementsGroupBox.TabStop = false;
            fromElementsGroupBox.Text = "##FromElements";
            // 
            // fromElementsGrid
            // 
            fromElementsGrid.AllowAddNewRow = false;
            fromElementsGrid.AllowColumnDrag = false;
            fromElementsGrid.AllowMultiSelect = false;
            fromElementsGrid.AllowRowDrag = false;
            fromElementsGrid.AllowSort = true;
            fromElementsGrid.BackColor = System.Drawing.SystemColors.Window;
            fromElementsGrid.CurrentColumnIndex = 1;
            fromElementsGrid.CurrentRowIndex = 1;
            fromElementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            fromElementsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            fromElementsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            fromElementsGrid.FixedColumns = 1;
            fromElementsGrid.FixedRows = 1;
            fromElementsGrid.Location = new System.Drawing.Point(3, 41);
            fromElementsGrid.Name = "fromElementsGrid";
            fromElementsGrid.OffsetX = 0;
            fromElementsGrid.OffsetY = 0;
            fromElementsGrid.Size = new System.Drawing.Size(200, 328);
            fromElementsGrid.TabIndex = 1;
            fromElementsGrid.VerticalTextInColumns = false;
            fromElementsGrid.Zoom = 1F;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addFromElementToolStripButton, removeFromElementToolStripButton, toolStripDropDownButton1 });
            toolStrip1.Location = new System.Drawing.Point(3, 16);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(200, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // addFromElementToolStripButton
            // 
            addFromElementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            addFromElementToolStripButton.Image = global::ElleRen.Properties.Resources.add;
            addFromElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            addFromElementToolStripButton.Name = "addFromElementToolStripButton";
            addFromElementToolStripButton.Size = new System.Drawing.Size(23, 22);
            addFromElementToolStripButton.Text = "##Add";
            // 
            // removeFromElementToolStripButton
            // 
            removeFromElementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            removeFromElementToolStripButton.Image = global::ElleRen.Resources.Properties.Resources.MoveUp;
            removeFromElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            removeFromElementToolStripButton.Name = "removeFromElementToolStripButton";
            removeFromElementToolStripButton.Size = new System.Drawing.Size(23, 22);
            removeFromElementToolStripButton.Text = "##Remove";
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(toElementsGroupBox);
            splitContainer2.Size = new System.Drawing.Size(465, 372);
            splitContainer2.SplitterDistance = 257;
            splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(fieldsGrid);
            groupBox1.Controls.Add(toolStrip2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(257, 372);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "##Fields";
            // 
            // fieldsGrid
            // 
            fieldsGrid.AllowAddNewRow = false;
            fieldsGrid.AllowColumnDrag = false;
            fieldsGrid.AllowMultiSelect = false;
            fieldsGrid.AllowRowDrag = false;
            fieldsGrid.AllowSort = true;
            fieldsGrid.BackColor = System.Drawing.SystemColors.Window;
            fieldsGrid.CurrentColumnIndex = 1;
            fieldsGrid.CurrentRowIndex = 1;
            fieldsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            fieldsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            fieldsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            fieldsGrid.FixedColumns = 1;
            fieldsGrid.FixedRows = 1;
            fieldsGrid.Location = new System.Drawing.Point(3, 41);
            fieldsGrid.Name = "fieldsGrid";
            fieldsGrid.OffsetX = 0;
            fieldsGrid.OffsetY = 0;
            fieldsGrid.Size = new System.Drawing.Size(251, 328);
            fieldsGrid.TabIndex = 0;
            fieldsGrid.VerticalTextInColumns = false;
            fieldsGrid.Zoom = 1F;
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { copyToolStripButton, moveFieldsToolStripButton, deleteFieldsToolStripButton });
            toolStrip2.Location = new System.Drawing.Point(3, 16);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(251, 25);
            toolStrip2.TabIndex = 3;
            toolStrip2.Text = "toolStrip2";
            // 
            // copyToolStripButton
            // 
            copyToolStripButton.Image = global::ElleRen.Properties.Resources.Right;
            copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            copyToolStripButton.Name = "copyToolStripButton";
            copyToolStripButton.Size = new System.Drawing.Size(99, 22);
            copyToolStripButton.Text = "##CopyFields";
            // 
            // moveFieldsToolStripButton
            // 
            moveFieldsToolStripButton.Image = global::ElleRen.Properties.Resources.Right;
            moveFieldsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            moveFieldsToolStripButton.Name = "moveFieldsToolStripButton";
            moveFieldsToolStripButton.Size = new System.Drawing.Size(101, 22);
            moveFieldsToolStripButton.Text = "##MoveFields";
            // 
            // deleteFieldsToolStripButton
            // 
            deleteFieldsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            deleteFieldsToolStripButton.Image = global::ElleRen.Properties.Resources.Delete;
            deleteFieldsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            deleteFieldsToolStripButton.Name = "deleteFieldsToolStripButton";
            deleteFieldsToolStripButton.Size = new System.Drawing.Size(23, 22);
            deleteFieldsToolStripButton.Text = "##DeleteFields";
            // 
            // toElementsGroupBox
            // 
            toElementsGroupBox.Controls.Add(toElementsGrid);
            toElementsGroupBox.Controls.Add(toolStrip3);
            toElementsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            toElementsGroupBox.Location = new System.Drawing.Point(0, 0);
            toElementsGroupBox.Name = "toElementsGroupBox";
            toElementsGroupBox.Size = new System.Drawing.Size(204, 372);
            toElementsGroupBox.TabIndex = 1;
            toElementsGroupBox.TabStop = false;
            toElementsGroupBox.Text = "##ToElements";
            // 
            // toElementsGrid
            // 
            toElementsGrid.AllowAddNewRow = false;
            toElementsGrid.AllowColumnDrag = false;
            toElementsGrid.AllowMultiSelect = false;
            toElementsGrid.AllowRowDrag = false;
            toElementsGrid.AllowSort = true;
            toElementsGrid.BackColor = System.Drawing.SystemColors.Window;
            toElementsGrid.CurrentColumnIndex = 1;
            toElementsGrid.CurrentRowIndex = 1;
            toElementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            toElementsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            toElementsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            toElementsGrid.FixedColumns = 1;
            toElementsGrid.FixedRows = 1;
            toElementsGrid.Location = new System.Drawing.Point(3, 41);
            toElementsGrid.Name = "toElementsGrid";
            toElementsGrid.OffsetX = 0;
            toElementsGrid.OffsetY = 0;
            toElementsGrid.Size = new System.Drawing.Size(198, 328);
            toElementsGrid.TabIndex = 1;
            toElementsGrid.VerticalTextInColumns = false;
            toElementsGrid.Zoom = 1F;
            // 
            // toolStrip3
            // 
            toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addToElementToolStripButton, removeToElementToolStripButton, toolStripDropDownButton2 });
            toolStrip3.Location = new System.Drawing.Point(3, 16);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(198, 25);
            toolStrip3.TabIndex = 3;
            toolStrip3.Text = "toolStrip3";
            // 
            // addToElementToolStripButton
            // 
            addToElementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            addToElementToolStripButton.Image = global::ElleRen.Properties.Resources.add;
            addToElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            addToElementToolStripButton.Name = "addToElementToolStripButton";
            addToElementToolStripButton.Size = new System.Drawing.Size(23, 22);
            addToElementToolStripButton.Text = "##Add";
            // 
            // removeToElementToolStripButton
            // 
            removeToElementToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            removeToElementToolStripButton.Image = global::ElleRen.Resources.Properties.Resources.MoveUp;
            removeToElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            removeToElementToolStripButton.Name = "removeToElementToolStripButton";
            removeToElementToolStripButton.Size = new System.Drawing.Size(23, 22);
            removeToElementToolStripButton.Text = "##Remove";
            // 
            // toolStripDropDownButton1
            // 
            toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { clearListToolStripMenuItem });
            toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.Size = new System.Drawing.Size(62, 22);
            toolStripDropDownButton1.Text = "##More";
            // 
            // clearListToolStripMenuItem
            // 
            clearListToolStripMenuItem.Name = "clearListToolStripMenuItem";
            clearListToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            clearListToolStripMenuItem.Text = "##ClearList";
            // 
            // toolStripDropDownButton2
            // 
            toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem1 });
            toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            toolStripDropDownButton2.Size = new System.Drawing.Size(62, 22);
            toolStripDropDownButton2.Text = "##More";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            toolStripMenuItem1.Text = "##ClearList";
            // 
            // BatchFieldsForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(699, 396);
            Controls.Add(splitContainer);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BatchFieldsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "BatchFieldsForm";
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer)).EndInit();
            splitContainer.ResumeLayout(false);
            fromElementsGroupBox.ResumeLayout(false);
            fromElementsGroupBox.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            toElementsGroupBox.ResumeLayout(false);
            toElementsGroupBox.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
