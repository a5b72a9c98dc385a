using GarreTix.Controls.FastGrid;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    partial class EntityIndexesControl
    {
        private System.ComponentModel.IContainer components = null;

        private Label indexesLabel;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private FastGrid indexesGrid;
        private Button attributeMoveUpButton;
        private Button attributeMoveDownButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.indexesLabel = new Label();
            this.addButton = new Button();
            this.editButton = new Button();
            this.removeButton = new Button();
            this.indexesGrid = new FastGrid();
            this.attributeMoveUpButton = new Button();
            this.attributeMoveDownButton = new Button();
            this.SuspendLayout();
            // 
            // indexesLabel
            // 
            this.indexesLabel.AutoSize = true;
            this.indexesLabel.Location = new Point(3, 0);
            this.indexesLabel.Name = "indexesLabel";
            this.indexesLabel.Size = new Size(58, 13);
            this.indexesLabel.TabIndex = 7;
            this.indexesLabel.Text = "##Indexes";
            // 
            // addButton
            // 
            this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.addButton.Location = new Point(394, 16);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "%%Buttons.Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.editButton.Location = new Point(394, 45);
            this.editButton.Name = "editButton";
            this.editButton.Size = new Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "%%Buttons.Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.removeButton.Location = new Point(394, 74);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "%%Buttons.Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // indexesGrid
            // 
            this.indexesGrid.AllowAddNewRow = false;
            this.indexesGrid.AllowColumnDrag = false;
            this.indexesGrid.AllowDeleteRow = false;
            this.indexesGrid.AllowEditing = true;
            this.indexesGrid.AllowMultiSelect = true;
            this.indexesGrid.AllowRowDrag = false;
            this.indexesGrid.AllowRowResizing = false;
            this.indexesGrid.AllowSort = true;
            this.indexesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.indexesGrid.BackColor = SystemColors.Window;
            this.indexesGrid.ColumnAutoSize = false;
            this.indexesGrid.DefaultRowHeight = 25;
            this.indexesGrid.EditStyle = EditStyle.DoubleClick;
            this.indexesGrid.ExtendLastColumn = false;
            this.indexesGrid.FixedCellEditStyle = EditStyle.None;
            this.indexesGrid.FixedColumns = 0;
            this.indexesGrid.FixedRows = 1;
            this.indexesGrid.Location = new Point(6, 16);
            this.indexesGrid.Name = "indexesGrid";
            this.indexesGrid.OffsetOnlyTreeColumn = false;
            this.indexesGrid.ShowColumnLines = true;
            this.indexesGrid.ShowRowLines = true;
            this.indexesGrid.Size = new Size(385, 296);
            this.indexesGrid.TabIndex = 0;
            this.indexesGrid.VerticalTextInColumns = false;
            this.indexesGrid.DataChanged += new System.EventHandler(this.IndexesGrid_DataChanged);
            // 
            // attributeMoveUpButton
            // 
            this.attributeMoveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.attributeMoveUpButton.Location = new Point(394, 260);
            this.attributeMoveUpButton.Name = "attributeMoveUpButton";
            this.attributeMoveUpButton.Size = new Size(35, 23);
            this.attributeMoveUpButton.TabIndex = 9;
            this.attributeMoveUpButton.UseVisualStyleBackColor = true;
            this.attributeMoveUpButton.Click += new System.EventHandler(this.AttributeMoveUpButton_Click);
            // 
            // attributeMoveDownButton
            // 
            this.attributeMoveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.attributeMoveDownButton.Location = new Point(394, 289);
            this.attributeMoveDownButton.Name = "attributeMoveDownButton";
            this.attributeMoveDownButton.Size = new Size(35, 23);
            this.attributeMoveDownButton.TabIndex = 8;
            this.attributeMoveDownButton.UseVisualStyleBackColor = true;
            this.attributeMoveDownButton.Click += new System.EventHandler(this.AttributeMoveDownButton_Click);
            // 
            // EntityIndexesControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.attributeMoveUpButton);
            this.Controls.Add(this.attributeMoveDownButton);
            this.Controls.Add(this.indexesGrid);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.indexesLabel);
            this.Name = "EntityIndexesControl";
            this.Size = new Size(472, 312);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
