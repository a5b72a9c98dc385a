namespace ElleRen.Dialogs.Properties.Fields
{
    partial class ReceptionsControl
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
            this.removeReceptionButton = new System.Windows.Forms.Button();
            this.addRuleButton = new System.Windows.Forms.Button();
            this.receptionsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.ruleMoveUpButton = new System.Windows.Forms.Button();
            this.ruleMoveDownButton = new System.Windows.Forms.Button();
            this.editReceptionButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeReceptionButton
            // 
            this.removeReceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeReceptionButton.Location = new System.Drawing.Point(312, 61);
            this.removeReceptionButton.Name = "removeRuleButton";
            this.removeReceptionButton.Size = new System.Drawing.Size(75, 23);
            this.removeReceptionButton.TabIndex = 3;
            this.removeReceptionButton.Text = "%%Buttons.Remove";
            this.removeReceptionButton.UseVisualStyleBackColor = true;
            this.removeReceptionButton.Click += new System.EventHandler(this.removeRuleItemButton_Click);
            // 
            // addRuleButton
            // 
            this.addRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addRuleButton.Location = new System.Drawing.Point(312, 3);
            this.addRuleButton.Name = "addRuleButton";
            this.addRuleButton.Size = new System.Drawing.Size(75, 23);
            this.addRuleButton.TabIndex = 1;
            this.addRuleButton.Text = "%%Buttons.Add";
            this.addRuleButton.UseVisualStyleBackColor = true;
            this.addRuleButton.Click += new System.EventHandler(this.addReceptionItemButton_Click);
            // 
            // receptionsGrid
            // 
            this.receptionsGrid.AllowAddNewRow = true;
            this.receptionsGrid.AllowColumnDrag = false;
            this.receptionsGrid.AllowDeleteRow = false;
            this.receptionsGrid.AllowEditing = true;
            this.receptionsGrid.AllowMultiSelect = true;
            this.receptionsGrid.AllowPasteRows = true;
            this.receptionsGrid.AllowRowDrag = true;
            this.receptionsGrid.AllowRowResizing = false;
            this.receptionsGrid.AllowSort = true;
            this.receptionsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.receptionsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.receptionsGrid.AutoScrollAreaSize = 20;
            this.receptionsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.receptionsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.receptionsGrid.CheckOnlyOnExactClick = false;
            this.receptionsGrid.ColumnAutoSize = false;
            this.receptionsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.receptionsGrid.DefaultRowHeight = 25;
            this.receptionsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.receptionsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.receptionsGrid.ExtendLastColumn = false;
            this.receptionsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.receptionsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.receptionsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.receptionsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.receptionsGrid.FixedColumns = 0;
            this.receptionsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.receptionsGrid.FixedRows = 1;
            this.receptionsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.receptionsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.receptionsGrid.Location = new System.Drawing.Point(6, 3);
            this.receptionsGrid.Name = "rulesGrid";
            this.receptionsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.receptionsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.receptionsGrid.OffsetOnlyTreeColumn = false;
            this.receptionsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.receptionsGrid.ShowColumnLines = true;
            this.receptionsGrid.ShowRowLines = true;
            this.receptionsGrid.Size = new System.Drawing.Size(300, 325);
            this.receptionsGrid.SymbolColor = System.Drawing.Color.Black;
            this.receptionsGrid.TabIndex = 8;
            this.receptionsGrid.VerticalTextInColumns = false;
            this.receptionsGrid.DataChanged += new System.EventHandler(this.ŕeceptionItemsGrid_DataChanged);
            this.receptionsGrid.CurrentRowChanged += new System.EventHandler(this.enumerationItemsGrid_CurrentRowChanged);
            this.receptionsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.receptionItemsGrid_CellEdited);
            // 
            // ruleMoveUpButton
            // 
            this.ruleMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleMoveUpButton.Location = new System.Drawing.Point(312, 276);
            this.ruleMoveUpButton.Name = "ruleMoveUpButton";
            this.ruleMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.ruleMoveUpButton.TabIndex = 7;
            this.ruleMoveUpButton.UseVisualStyleBackColor = true;
            this.ruleMoveUpButton.Click += new System.EventHandler(this.receptionItemMoveUpButton_Click);
            // 
            // ruleMoveDownButton
            // 
            this.ruleMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleMoveDownButton.Location = new System.Drawing.Point(312, 305);
            this.ruleMoveDownButton.Name = "ruleMoveDownButton";
            this.ruleMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.ruleMoveDownButton.TabIndex = 6;
            this.ruleMoveDownButton.UseVisualStyleBackColor = true;
            this.ruleMoveDownButton.Click += new System.EventHandler(this.receptionItemMoveDownButton_Click);
            // 
            // editReceptionButton
            // 
            this.editReceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editReceptionButton.Enabled = false;
            this.editReceptionButton.Location = new System.Drawing.Point(312, 32);
            this.editReceptionButton.Name = "editRuleButton";
            this.editReceptionButton.Size = new System.Drawing.Size(75, 23);
            this.editReceptionButton.TabIndex = 2;
            this.editReceptionButton.Text = "%%Buttons.Edit";
            this.editReceptionButton.UseVisualStyleBackColor = true;
            this.editReceptionButton.Click += new System.EventHandler(this.editReceptionItemButton_Click);
            // 
            // ReceptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.receptionsGrid);
            this.Controls.Add(this.ruleMoveUpButton);
            this.Controls.Add(this.ruleMoveDownButton);
            this.Controls.Add(this.addRuleButton);
            this.Controls.Add(this.editReceptionButton);
            this.Controls.Add(this.removeReceptionButton);
            this.Name = "RulesControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button removeReceptionButton;
        private System.Windows.Forms.Button addRuleButton;
        private System.Windows.Forms.Button editReceptionButton;
        private System.Windows.Forms.Button ruleMoveUpButton;
        private System.Windows.Forms.Button ruleMoveDownButton;
        private GarreTix.Controls.FastGrid.FastGrid receptionsGrid;
    }
}
