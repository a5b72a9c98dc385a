using GarreTix.Controls.FastGrid;

namespace ElleRen.Dialogs.DataSources
{
    partial class FixedLengthColumnImportControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.columnDefinitionGrid = new FastGrid();
            this.columnDefinitionLabel = new System.Windows.Forms.Label();
            this.columnPanel = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.dataGrid = new FastGrid();
            this.previewButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataPreviewLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.lineDelimitersComboBox = new ElleRen.Controls.MultiValueComboBoxControl.MultiValueComboBox();
            this.appendRestToLastColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.fileTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.lineDelimitersLabel = new System.Windows.Forms.Label();
            this.encodingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.encodingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.columnPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 115);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.columnDefinitionGrid);
            this.splitContainer.Panel1.Controls.Add(this.columnDefinitionLabel);
            this.splitContainer.Panel1.Controls.Add(this.columnPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dataGrid);
            this.splitContainer.Panel2.Controls.Add(this.previewButton);
            this.splitContainer.Panel2.Controls.Add(this.panel1);
            this.splitContainer.Size = new System.Drawing.Size(715, 489);
            this.splitContainer.SplitterDistance = 283;
            this.splitContainer.TabIndex = 1;
            // 
            // columnDefinitionGrid
            // 
            this.columnDefinitionGrid.AllowAddNewRow = false;
            this.columnDefinitionGrid.AllowColumnDrag = false;
            this.columnDefinitionGrid.AllowDeleteRow = false;
            this.columnDefinitionGrid.AllowEditing = true;
            this.columnDefinitionGrid.AllowMultiSelect = false;
            this.columnDefinitionGrid.AllowPasteRows = true;
            this.columnDefinitionGrid.AllowRowDrag = false;
            this.columnDefinitionGrid.AllowRowResizing = false;
            this.columnDefinitionGrid.AllowSort = true;
            this.columnDefinitionGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.columnDefinitionGrid.AutoScrollAreaSize = 20;
            this.columnDefinitionGrid.BackColor = System.Drawing.SystemColors.Window;
            this.columnDefinitionGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.columnDefinitionGrid.CheckOnlyOnExactClick = false;
            this.columnDefinitionGrid.ColumnAutoSize = false;
            this.columnDefinitionGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.columnDefinitionGrid.DefaultRowHeight = 25;
            this.columnDefinitionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnDefinitionGrid.EditStyle = EditStyle.DirectEditing;
            this.columnDefinitionGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.columnDefinitionGrid.ExtendLastColumn = false;
            this.columnDefinitionGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.columnDefinitionGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.columnDefinitionGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.columnDefinitionGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.columnDefinitionGrid.FixedColumns = 1;
            this.columnDefinitionGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.columnDefinitionGrid.FixedRows = 1;
            this.columnDefinitionGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.columnDefinitionGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.columnDefinitionGrid.Location = new System.Drawing.Point(0, 27);
            this.columnDefinitionGrid.Name = "columnDefinitionGrid";
            this.columnDefinitionGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.columnDefinitionGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.columnDefinitionGrid.OffsetOnlyTreeColumn = false;
            this.columnDefinitionGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.columnDefinitionGrid.ShowColumnLines = true;
            this.columnDefinitionGrid.ShowRowLines = true;
            this.columnDefinitionGrid.Size = new System.Drawing.Size(283, 429);
            this.columnDefinitionGrid.SymbolColor = System.Drawing.Color.Black;
            this.columnDefinitionGrid.TabIndex = 1;
            this.columnDefinitionGrid.VerticalTextInColumns = false;
            this.columnDefinitionGrid.DataChanged += new System.EventHandler(this.ColumnDefinitionGrid_DataChanged);
            // 
            // columnDefinitionLabel
            // 
            this.columnDefinitionLabel.AutoSize = true;
            this.columnDefinitionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.columnDefinitionLabel.Location = new System.Drawing.Point(0, 0);
            this.columnDefinitionLabel.Name = "columnDefinitionLabel";
            this.columnDefinitionLabel.Padding = new System.Windows.Forms.Padding(6);
            this.columnDefinitionLabel.Size = new System.Drawing.Size(81, 27);
            this.columnDefinitionLabel.TabIndex = 0;
            this.columnDefinitionLabel.Text = "##Columns";
            // 
            // columnPanel
            // 
            this.columnPanel.Controls.Add(this.removeButton);
            this.columnPanel.Controls.Add(this.addButton);
            this.columnPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.columnPanel.Location = new System.Drawing.Point(0, 456);
            this.columnPanel.Name = "columnPanel";
            this.columnPanel.Size = new System.Drawing.Size(283, 33);
            this.columnPanel.TabIndex = 2;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(84, 5);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(3, 5);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowAddNewRow = false;
            this.dataGrid.AllowColumnDrag = false;
            this.dataGrid.AllowDeleteRow = false;
            this.dataGrid.AllowEditing = true;
            this.dataGrid.AllowMultiSelect = false;
            this.dataGrid.AllowPasteRows = true;
            this.dataGrid.AllowRowDrag = false;
            this.dataGrid.AllowRowResizing = false;
            this.dataGrid.AllowSort = false;
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.AutoScrollAreaSize = 20;
            this.dataGrid.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.dataGrid.CheckOnlyOnExactClick = false;
            this.dataGrid.ColumnAutoSize = false;
            this.dataGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.DefaultRowHeight = 25;
            this.dataGrid.EditStyle = EditStyle.DirectEditing;
            this.dataGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dataGrid.ExtendLastColumn = false;
            this.dataGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.dataGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.FixedColumns = 1;
            this.dataGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.FixedRows = 1;
            this.dataGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.Location = new System.Drawing.Point(0, 29);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.dataGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.dataGrid.OffsetOnlyTreeColumn = false;
            this.dataGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.dataGrid.ShowColumnLines = true;
            this.dataGrid.ShowRowLines = true;
            this.dataGrid.Size = new System.Drawing.Size(425, 427);
            this.dataGrid.SymbolColor = System.Drawing.Color.Black;
            this.dataGrid.TabIndex = 1;
            this.dataGrid.VerticalTextInColumns = false;
            // 
            // previewButton
            // 
            this.previewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.previewButton.Location = new System.Drawing.Point(350, 461);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(75, 23);
            this.previewButton.TabIndex = 1;
            this.previewButton.Text = "##Preview";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataPreviewLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(428, 29);
            this.panel1.TabIndex = 3;
            // 
            // dataPreviewLabel
            // 
            this.dataPreviewLabel.AutoSize = true;
            this.dataPreviewLabel.Location = new System.Drawing.Point(3, 8);
            this.dataPreviewLabel.Name = "dataPreviewLabel";
            this.dataPreviewLabel.Size = new System.Drawing.Size(86, 15);
            this.dataPreviewLabel.TabIndex = 2;
            this.dataPreviewLabel.Text = "##DataPreview";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.lineDelimitersComboBox);
            this.panel.Controls.Add(this.appendRestToLastColumnCheckBox);
            this.panel.Controls.Add(this.fileNameLabel);
            this.panel.Controls.Add(this.browseButton);
            this.panel.Controls.Add(this.fileTextBox);
            this.panel.Controls.Add(this.lineDelimitersLabel);
            this.panel.Controls.Add(this.encodingComboBox);
            this.panel.Controls.Add(this.encodingLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(715, 115);
            this.panel.TabIndex = 0;
            // 
            // lineDelimitersComboBox
            // 
            this.lineDelimitersComboBox.AllowCustomValues = true;
            this.lineDelimitersComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lineDelimitersComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.lineDelimitersComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.lineDelimitersComboBox.ItemOffset = 3;
            this.lineDelimitersComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.lineDelimitersComboBox.Location = new System.Drawing.Point(139, 63);
            this.lineDelimitersComboBox.Name = "lineDelimitersComboBox";
            this.lineDelimitersComboBox.ShowBorder = true;
            this.lineDelimitersComboBox.Size = new System.Drawing.Size(573, 24);
            this.lineDelimitersComboBox.TabIndex = 9;
            this.lineDelimitersComboBox.UseDefaultTheme = true;
            this.lineDelimitersComboBox.SelectedItemsChanged += new System.EventHandler(this.LineDelimitersComboBox_SelectedItemsChanged_1);
            // 
            // appendRestToLastColumnCheckBox
            // 
            this.appendRestToLastColumnCheckBox.AutoSize = true;
            this.appendRestToLastColumnCheckBox.Checked = true;
            this.appendRestToLastColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.appendRestToLastColumnCheckBox.Location = new System.Drawing.Point(3, 93);
            this.appendRestToLastColumnCheckBox.Name = "appendRestToLastColumnCheckBox";
            this.appendRestToLastColumnCheckBox.Size = new System.Drawing.Size(180, 19);
            this.appendRestToLastColumnCheckBox.TabIndex = 8;
            this.appendRestToLastColumnCheckBox.Text = "##AppendRestToLastColumn";
            this.appendRestToLastColumnCheckBox.UseVisualStyleBackColor = true;
            this.appendRestToLastColumnCheckBox.CheckedChanged += new System.EventHandler(this.AppendRestToLastColumnCheckBox_CheckedChanged);
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new System.Drawing.Point(3, 8);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(71, 15);
            this.fileNameLabel.TabIndex = 0;
            this.fileNameLabel.Text = "##FileName";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Location = new System.Drawing.Point(676, 3);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(36, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // fileTextBox
            // 
            this.fileTextBox.AcceptsReturn = false;
            this.fileTextBox.AcceptsTab = false;
            this.fileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.fileTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.fileTextBox.AutoHeight = true;
            this.fileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.fileTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.fileTextBox.Location = new System.Drawing.Point(139, 5);
            this.fileTextBox.MaxLength = 32767;
            this.fileTextBox.Modified = false;
            this.fileTextBox.Multiline = false;
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.PasswordChar = '\0';
            this.fileTextBox.ReadOnly = false;
            this.fileTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.fileTextBox.SelectedText = "";
            this.fileTextBox.SelectionLength = 0;
            this.fileTextBox.SelectionStart = 0;
            this.fileTextBox.ShowBorder = true;
            this.fileTextBox.Size = new System.Drawing.Size(531, 22);
            this.fileTextBox.TabIndex = 1;
            this.fileTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.fileTextBox.UseDefaultTheme = true;
            this.fileTextBox.UseSystemPasswordChar = false;
            this.fileTextBox.UseSystemTheme = true;
            this.fileTextBox.WaterMarkText = "";
            this.fileTextBox.WordWrap = true;
            this.fileTextBox.TextChanged += new System.EventHandler(this.FileTextBox_TextChanged);
            this.fileTextBox.Leave += new System.EventHandler(this.FileTextBox_Leave);
            // 
            // lineDelimitersLabel
            // 
            this.lineDelimitersLabel.AutoSize = true;
            this.lineDelimitersLabel.Location = new System.Drawing.Point(3, 63);
            this.lineDelimitersLabel.Name = "lineDelimitersLabel";
            this.lineDelimitersLabel.Size = new System.Drawing.Size(96, 15);
            this.lineDelimitersLabel.TabIndex = 5;
            this.lineDelimitersLabel.Text = "##LineDelimiters";
            // 
            // encodingComboBox
            // 
            this.encodingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.encodingComboBox.AutoCompleteFromDropDown = false;
            this.encodingComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.encodingComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.encodingComboBox.AutoHeight = true;
            this.encodingComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.encodingComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.encodingComboBox.ButtonSize = 20;
            this.encodingComboBox.CustomItemDrawing = false;
            this.encodingComboBox.DataSource = null;
            this.encodingComboBox.DisplayMember = null;
            this.encodingComboBox.DropDownHeight = 0;
            this.encodingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.COMBOBOX;
            this.encodingComboBox.DropDownWidth = 0;
            this.encodingComboBox.ItemCreationFunc = null;
            this.encodingComboBox.ItemHeight = null;
            this.encodingComboBox.ItemOffset = 3;
            this.encodingComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.encodingComboBox.Localizer = null;
            this.encodingComboBox.Location = new System.Drawing.Point(139, 33);
            this.encodingComboBox.MaxDropDownItems = 10;
            this.encodingComboBox.MaxLength = 32767;
            this.encodingComboBox.Name = "encodingComboBox";
            this.encodingComboBox.SelectedIndex = -1;
            this.encodingComboBox.SelectedItem = null;
            this.encodingComboBox.SelectedListItem = null;
            this.encodingComboBox.SelectedValue = null;
            this.encodingComboBox.SelectionLength = 0;
            this.encodingComboBox.SelectionStart = 0;
            this.encodingComboBox.ShowBorder = true;
            this.encodingComboBox.Size = new System.Drawing.Size(573, 24);
            this.encodingComboBox.TabIndex = 4;
            this.encodingComboBox.UseDefaultTheme = true;
            this.encodingComboBox.UseSystemTheme = true;
            this.encodingComboBox.ValueMember = null;
            this.encodingComboBox.SelectedIndexChanged += new System.EventHandler(this.EncodingComboBox_SelectedIndexChanged);
            // 
            // encodingLabel
            // 
            this.encodingLabel.AutoSize = true;
            this.encodingLabel.Location = new System.Drawing.Point(3, 36);
            this.encodingLabel.Name = "encodingLabel";
            this.encodingLabel.Size = new System.Drawing.Size(71, 15);
            this.encodingLabel.TabIndex = 3;
            this.encodingLabel.Text = "##Encoding";
            // 
            // FixedLengthColumnImportControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panel);
            this.Name = "FixedLengthColumnImportControl";
            this.Size = new System.Drawing.Size(715, 604);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.columnPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer;
        private FastGrid columnDefinitionGrid;
        private System.Windows.Forms.Label columnDefinitionLabel;
        private System.Windows.Forms.Panel panel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox encodingComboBox;
        private System.Windows.Forms.Label encodingLabel;
        private System.Windows.Forms.Label lineDelimitersLabel;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.Button browseButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox fileTextBox;
        private System.Windows.Forms.CheckBox appendRestToLastColumnCheckBox;
        private System.Windows.Forms.Panel columnPanel;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label dataPreviewLabel;
        private System.Windows.Forms.Button previewButton;
        private FastGrid dataGrid;
        private Controls.MultiValueComboBoxControl.MultiValueComboBox lineDelimitersComboBox;
    }
}
