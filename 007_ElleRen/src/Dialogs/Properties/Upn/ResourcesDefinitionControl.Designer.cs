using ElleRen.Dialogs;
namespace ElleRen.Dialogs.Properties.Upn
{
    partial class ResourcesDefinitionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.removeButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.itemGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.removeButton.Location = new System.Drawing.Point(341, 32);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(93, 23);
            this.removeButton.TabIndex = 22;
            this.removeButton.Text = "%%Buttons.Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Location = new System.Drawing.Point(390, 260);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(44, 23);
            this.moveUpButton.TabIndex = 21;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Location = new System.Drawing.Point(390, 289);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(44, 23);
            this.moveDownButton.TabIndex = 20;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.addButton.Location = new System.Drawing.Point(341, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(93, 23);
            this.addButton.TabIndex = 19;
            this.addButton.Text = "%%Buttons.Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // itemGrid
            // 
            this.itemGrid.AllowAddNewRow = false;
            this.itemGrid.AllowColumnDrag = false;
            this.itemGrid.AllowDeleteRow = false;
            this.itemGrid.AllowEditing = true;
            this.itemGrid.AllowMultiSelect = true;
            this.itemGrid.AllowPasteRows = true;
            this.itemGrid.AllowRowDrag = true;
            this.itemGrid.AllowRowResizing = false;
            this.itemGrid.AllowSort = true;
            this.itemGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.itemGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.itemGrid.BackColor = System.Drawing.SystemColors.Window;
            this.itemGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.itemGrid.CheckOnlyOnExactClick = false;
            this.itemGrid.ColumnAutoSize = false;
            this.itemGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.itemGrid.DefaultRowHeight = 25;
            this.itemGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnFirstClick;
            this.itemGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.itemGrid.ExtendLastColumn = false;
            this.itemGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.itemGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.itemGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.itemGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.itemGrid.FixedColumns = 1;
            this.itemGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.itemGrid.FixedRows = 1;
            this.itemGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.itemGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.itemGrid.Location = new System.Drawing.Point(0, 3);
            this.itemGrid.Name = "itemGrid";
            this.itemGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.itemGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.itemGrid.OffsetOnlyTreeColumn = false;
            this.itemGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.itemGrid.ShowColumnLines = true;
            this.itemGrid.ShowRowLines = true;
            this.itemGrid.Size = new System.Drawing.Size(335, 309);
            this.itemGrid.SymbolColor = System.Drawing.Color.Black;
            this.itemGrid.TabIndex = 18;
            this.itemGrid.VerticalTextInColumns = false;
            this.itemGrid.DataChanged += new System.EventHandler(this.itemGrid_DataChanged);
            this.itemGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.itemGrid_CellEdited);
            // 
            // ResourcesDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.itemGrid);
            this.Name = "ResourcesDefinitionControl";
            this.Size = new System.Drawing.Size(437, 315);
            this.ResumeLayout(false);

        }
        #endregion

        private GarreTix.Controls.FastGrid.GridColumn nameColumn;
        private GarreTix.Controls.FastGrid.GridColumn resourceColumn;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button addButton;
        private GarreTix.Controls.FastGrid.FastGrid itemGrid;
    }
}
