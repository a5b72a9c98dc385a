namespace ElleRen.Dialogs.Properties.Fields
{
    partial class RulesControl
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
            removeRuleButton = new System.Windows.Forms.Button();
            addRuleButton = new System.Windows.Forms.Button();
            rulesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            ruleMoveUpButton = new System.Windows.Forms.Button();
            ruleMoveDownButton = new System.Windows.Forms.Button();
            editRuleButton = new System.Windows.Forms.Button();
            SuspendLayout();

            // 
            // removeRuleButton
            // 
            removeRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            removeRuleButton.Location = new System.Drawing.Point(312, 61);
            removeRuleButton.Name = "removeRuleButton";
            removeRuleButton.Size = new System.Drawing.Size(75, 23);
            removeRuleButton.TabIndex = 3;
            removeRuleButton.Text = "%%Buttons.Remove";
            removeRuleButton.UseVisualStyleBackColor = true;
            removeRuleButton.Click += new System.EventHandler(removeRuleItemButton_Click);
            // 
            // addRuleButton
            // 
            addRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            addRuleButton.Location = new System.Drawing.Point(312, 3);
            addRuleButton.Name = "addRuleButton";
            addRuleButton.Size = new System.Drawing.Size(75, 23);
            addRuleButton.TabIndex = 1;
            addRuleButton.Text = "%%Buttons.Add";
            addRuleButton.UseVisualStyleBackColor = true;
            addRuleButton.Click += new System.EventHandler(addRuleItemButton_Click);
            // 
            // rulesGrid
            // 
            rulesGrid.AllowAddNewRow = true;
            rulesGrid.AllowColumnDrag = false;
            rulesGrid.AllowDeleteRow = false;
            rulesGrid.AllowEditing = true;
            rulesGrid.AllowMultiSelect = true;
            rulesGrid.AllowPasteRows = true;
            rulesGrid.AllowRowDrag = true;
            rulesGrid.AllowRowResizing = false;
            rulesGrid.AllowSort = true;
            rulesGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            rulesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            rulesGrid.AutoScrollAreaSize = 20;
            rulesGrid.BackColor = System.Drawing.SystemColors.Window;
            rulesGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            rulesGrid.CheckOnlyOnExactClick = false;
            rulesGrid.ColumnAutoSize = false;
            rulesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            rulesGrid.DefaultRowHeight = 25;
            rulesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ACTIVE_CELL;
            rulesGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int) (((byte) (10)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            rulesGrid.ExtendLastColumn = false;
            rulesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            rulesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            rulesGrid.FixedCellEditStyle = unchecked((GarreTix.Controls.FastGrid.EditStyle) (-1));
            rulesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            rulesGrid.FixedColumns = 0;
            rulesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            rulesGrid.FixedRows = 1;
            rulesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            rulesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            rulesGrid.Location = new System.Drawing.Point(6, 3);
            rulesGrid.Name = "rulesGrid";
            rulesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            rulesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            rulesGrid.OffsetOnlyTreeColumn = false;
            rulesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            rulesGrid.ShowColumnLines = true;
            rulesGrid.ShowRowLines = true;
            rulesGrid.Size = new System.Drawing.Size(300, 325);
            rulesGrid.SymbolColor = System.Drawing.Color.Black;
            rulesGrid.TabIndex = 8;
            rulesGrid.VerticalTextInColumns = false;
            rulesGrid.DataChanged += new System.EventHandler(ruleItemsGrid_DataChanged);
            rulesGrid.CurrentRowChanged += new System.EventHandler(ruleItemsGrid_CurrentRowChanged);
            rulesGrid.CellEdited += ruleItemsGrid_CellEdited;
            // 
            // ruleMoveUpButton
            // 
            ruleMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ruleMoveUpButton.Location = new System.Drawing.Point(312, 276);
            ruleMoveUpButton.Name = "ruleMoveUpButton";
            ruleMoveUpButton.Size = new System.Drawing.Size(35, 23);
            ruleMoveUpButton.TabIndex = 7;
            ruleMoveUpButton.UseVisualStyleBackColor = true;
            ruleMoveUpButton.Click += new System.EventHandler(ruleItemMoveUpButton_Click);
            // 
            // ruleMoveDownButton
            // 
            ruleMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ruleMoveDownButton.Location = new System.Drawing.Point(312, 305);
            ruleMoveDownButton.Name = "ruleMoveDownButton";
            ruleMoveDownButton.Size = new System.Drawing.Size(35, 23);
            ruleMoveDownButton.TabIndex = 6;
            ruleMoveDownButton.UseVisualStyleBackColor = true;
            ruleMoveDownButton.Click += new System.EventHandler(ruleItemMoveDownButton_Click);
            // 
            // editRuleButton
            // 
            editRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            editRuleButton.Enabled = false;
            editRuleButton.Location = new System.Drawing.Point(312, 32);
            editRuleButton.Name = "editRuleButton";
            editRuleButton.Size = new System.Drawing.Size(75, 23);
            editRuleButton.TabIndex = 2;
            editRuleButton.Text = "%%Buttons.Edit";
            editRuleButton.UseVisualStyleBackColor = true;
            editRuleButton.Click += new System.EventHandler(editRuleItemButton_Click);
            // 
            // RulesControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(rulesGrid);
            Controls.Add(ruleMoveUpButton);
            Controls.Add(ruleMoveDownButton);
            Controls.Add(addRuleButton);
            Controls.Add(editRuleButton);
            Controls.Add(removeRuleButton);
            Name = "RulesControl";
            Size = new System.Drawing.Size(390, 328);
            ResumeLayout(false);
        }
        private System.Windows.Forms.Button removeRuleButton;
        private System.Windows.Forms.Button addRuleButton;
        private GarreTix.Controls.FastGrid.FastGrid rulesGrid;
        private System.Windows.Forms.Button ruleMoveUpButton;
        private System.Windows.Forms.Button ruleMoveDownButton;
        private System.Windows.Forms.Button editRuleButton;
        private GarreTix.Controls.FastGrid.GridColumn contraintColumn;
        private GarreTix.Controls.FastGrid.GridColumn nameColumn;
        private GarreTix.Controls.FastGrid.GridColumn ruleColumn;

        #endregion
    }
}
