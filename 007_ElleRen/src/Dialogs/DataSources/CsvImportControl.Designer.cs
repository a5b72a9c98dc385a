using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Controls.MultiValueComboBoxControl;

namespace ElleRen.Dialogs.DataSources
{
	partial class CsvImportControl
	{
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
			encodingLabel = new System.Windows.Forms.Label();
			encodingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			valueDelimitersLabel = new System.Windows.Forms.Label();
			lineDelimitersLabel = new System.Windows.Forms.Label();
			startQuoteLabel = new System.Windows.Forms.Label();
			startQuoteComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			endQuoteComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			endQuoteLabel = new System.Windows.Forms.Label();
			quoteEscapeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			quoteEscapeLabel = new System.Windows.Forms.Label();
			browseButton = new System.Windows.Forms.Button();
			fileTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			fileNameLabel = new System.Windows.Forms.Label();
			dataGrid = new FastGrid();
			previewButton = new System.Windows.Forms.Button();
			firstLineHeaderCheckBox = new System.Windows.Forms.CheckBox();
			lineDelimitersComboBox = new MultiValueComboBox();
			valueDelimitersComboBox = new MultiValueComboBox();
			SuspendLayout();
			// 
			// encodingLabel
			// 
			encodingLabel.AutoSize = true;
			encodingLabel.Location = new System.Drawing.Point(3, 35);
			encodingLabel.Name = "encodingLabel";
			encodingLabel.Size = new System.Drawing.Size(71, 15);
			encodingLabel.TabIndex = 3;
			encodingLabel.Text = "##Encoding";
			// 
			// encodingComboBox
			// 
			encodingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			encodingComboBox.AutoCompleteFromDropDown = false;
			encodingComboBox.AutoCompleteMode = AutoCompleteMode.None;
			encodingComboBox.AutoCompleteSource = AutoCompleteSource.None;
			encodingComboBox.AutoHeight = false;
			encodingComboBox.BackColor = System.Drawing.SystemColors.Window;
			encodingComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			encodingComboBox.ButtonSize = 20;
			encodingComboBox.CustomItemDrawing = false;
			encodingComboBox.DataSource = null;
			encodingComboBox.DisplayMember = null;
			encodingComboBox.DropDownHeight = 0;
			encodingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.CustomListBox;
			encodingComboBox.DropDownWidth = 0;
			encodingComboBox.ItemCreationFunc = null;
			encodingComboBox.ItemHeight = null;
			encodingComboBox.ItemOffset = 3;
			encodingComboBox.ItemPadding = new Padding(2);
			encodingComboBox.Localizer = null;
			encodingComboBox.Location = new System.Drawing.Point(139, 32);
			encodingComboBox.MaxDropDownItems = 10;
			encodingComboBox.MaxLength = 32767;
			encodingComboBox.Name = "encodingComboBox";
			encodingComboBox.SelectedIndex = -1;
			encodingComboBox.SelectedItem = null;
			encodingComboBox.SelectedListItem = null;
			encodingComboBox.SelectedValue = null;
			encodingComboBox.SelectionLength = 0;
			encodingComboBox.SelectionStart = 0;
			encodingComboBox.ShowBorder = true;
			encodingComboBox.Size = new System.Drawing.Size(413, 24);
			encodingComboBox.TabIndex = 4;
			encodingComboBox.UseDefaultTheme = true;
			encodingComboBox.UseSystemTheme = true;
			encodingComboBox.ValueMember = null;
			encodingComboBox.SelectedIndexChanged += EncodingComboBox_SelectedIndexChanged;
			// 
			// valueDelimitersLabel
			// 
			valueDelimitersLabel.AutoSize = true;
			valueDelimitersLabel.Location = new System.Drawing.Point(3, 65);
			valueDelimitersLabel.Name = "valueDelimitersLabel";
			valueDelimitersLabel.Size = new System.Drawing.Size(102, 15);
			valueDelimitersLabel.TabIndex = 5;
			valueDelimitersLabel.Text = "##ValueDelimiters";
			// 
			// lineDelimitersLabel
			// 
			lineDelimitersLabel.AutoSize = true;
			lineDelimitersLabel.Location = new System.Drawing.Point(3, 95);
			lineDelimitersLabel.Name = "lineDelimitersLabel";
			lineDelimitersLabel.Size = new System.Drawing.Size(96, 15);
			lineDelimitersLabel.TabIndex = 7;
			lineDelimitersLabel.Text = "##LineDelimiters";
			// 
			// startQuoteLabel
			// 
			startQuoteLabel.AutoSize = true;
			startQuoteLabel.Location = new System.Drawing.Point(3, 125);
			startQuoteLabel.Name = "startQuoteLabel";
			startQuoteLabel.Size = new System.Drawing.Size(78, 15);
			startQuoteLabel.TabIndex = 9;
			startQuoteLabel.Text = "##StartQuote";
			// 
			// startQuoteComboBox
			// 
			startQuoteComboBox.AutoCompleteFromDropDown = false;
			startQuoteComboBox.AutoCompleteMode = AutoCompleteMode.None;
			startQuoteComboBox.AutoCompleteSource = AutoCompleteSource.None;
			startQuoteComboBox.AutoHeight = true;
			startQuoteComboBox.BackColor = System.Drawing.SystemColors.Window;
			startQuoteComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			startQuoteComboBox.ButtonSize = 20;
			startQuoteComboBox.CustomItemDrawing = false;
			startQuoteComboBox.DataSource = null;
			startQuoteComboBox.DisplayMember = null;
			startQuoteComboBox.DropDownHeight = 0;
			startQuoteComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ItemList;
			startQuoteComboBox.DropDownWidth = 0;
			startQuoteComboBox.ItemCreationFunc = null;
			startQuoteComboBox.ItemHeight = null;
			startQuoteComboBox.ItemOffset = 3;
			startQuoteComboBox.ItemPadding = new Padding(2);
			startQuoteComboBox.Localizer = null;
			startQuoteComboBox.Location = new System.Drawing.Point(139, 122);
			startQuoteComboBox.MaxDropDownItems = 10;
			startQuoteComboBox.MaxLength = 32767;
			startQuoteComboBox.Name = "startQuoteComboBox";
			startQuoteComboBox.SelectedIndex = -1;
			startQuoteComboBox.SelectedItem = null;
			startQuoteComboBox.SelectedListItem = null;
			startQuoteComboBox.SelectedValue = null;
			startQuoteComboBox.SelectionLength = 0;
			startQuoteComboBox.SelectionStart = 0;
			startQuoteComboBox.ShowBorder = true;
			startQuoteComboBox.Size = new System.Drawing.Size(134, 24);
			startQuoteComboBox.TabIndex = 10;
			startQuoteComboBox.UseDefaultTheme = true;
			startQuoteComboBox.UseSystemTheme = true;
			startQuoteComboBox.ValueMember = null;
			startQuoteComboBox.SelectedIndexChanged += StartQuoteComboBox_SelectedIndexChanged;
			startQuoteComboBox.TextUpdate += StartQuoteComboBox_TextUpdate;
			// 
			// endQuoteComboBox
			// 
			endQuoteComboBox.AutoCompleteFromDropDown = false;
			endQuoteComboBox.AutoCompleteMode = AutoCompleteMode.None;
			endQuoteComboBox.AutoCompleteSource = AutoCompleteSource.None;
			endQuoteComboBox.AutoHeight = true;
			endQuoteComboBox.BackColor = System.Drawing.SystemColors.Window;
			endQuoteComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			endQuoteComboBox.ButtonSize = 20;
			endQuoteComboBox.CustomItemDrawing = false;
			endQuoteComboBox.DataSource = null;
			endQuoteComboBox.DisplayMember = null;
			endQuoteComboBox.DropDownHeight = 0;
			endQuoteComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ItemList;
			endQuoteComboBox.DropDownWidth = 0;
			endQuoteComboBox.ItemCreationFunc = null;
			endQuoteComboBox.ItemHeight = null;
			endQuoteComboBox.ItemOffset = 3;
			endQuoteComboBox.ItemPadding = new Padding(2);
			endQuoteComboBox.Localizer = null;
			endQuoteComboBox.Location = new System.Drawing.Point(414, 122);
			endQuoteComboBox.MaxDropDownItems = 10;
			endQuoteComboBox.MaxLength = 32767;
			endQuoteComboBox.Name = "endQuoteComboBox";
			endQuoteComboBox.SelectedIndex = -1;
			endQuoteComboBox.SelectedItem = null;
			endQuoteComboBox.SelectedListItem = null;
			endQuoteComboBox.SelectedValue = null;
			endQuoteComboBox.SelectionLength = 0;
			endQuoteComboBox.SelectionStart = 0;
			endQuoteComboBox.ShowBorder = true;
			endQuoteComboBox.Size = new System.Drawing.Size(134, 24);
			endQuoteComboBox.TabIndex = 12;
			endQuoteComboBox.UseDefaultTheme = true;
			endQuoteComboBox.UseSystemTheme = true;
			endQuoteComboBox.ValueMember = null;
			endQuoteComboBox.SelectedIndexChanged += EndQuoteComboBox_SelectedIndexChanged;
			endQuoteComboBox.TextUpdate += EndQuoteComboBox_TextUpdate;
			// 
			// endQuoteLabel
			// 
			endQuoteLabel.AutoSize = true;
			endQuoteLabel.Location = new System.Drawing.Point(297, 125);
			endQuoteLabel.Name = "endQuoteLabel";
			endQuoteLabel.Size = new System.Drawing.Size(74, 15);
			endQuoteLabel.TabIndex = 11;
			endQuoteLabel.Text = "##EndQuote";
			// 
			// quoteEscapeComboBox
			// 
			quoteEscapeComboBox.AutoCompleteFromDropDown = false;
			quoteEscapeComboBox.AutoCompleteMode = AutoCompleteMode.None;
			quoteEscapeComboBox.AutoCompleteSource = AutoCompleteSource.None;
			quoteEscapeComboBox.AutoHeight = true;
			quoteEscapeComboBox.BackColor = System.Drawing.SystemColors.Window;
			quoteEscapeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			quoteEscapeComboBox.ButtonSize = 20;
			quoteEscapeComboBox.CustomItemDrawing = false;
			quoteEscapeComboBox.DataSource = null;
			quoteEscapeComboBox.DisplayMember = null;
			quoteEscapeComboBox.DropDownHeight = 0;
			quoteEscapeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ItemList;
			quoteEscapeComboBox.DropDownWidth = 0;
			quoteEscapeComboBox.ItemCreationFunc = null;
			quoteEscapeComboBox.ItemHeight = null;
			quoteEscapeComboBox.ItemOffset = 3;
			quoteEscapeComboBox.ItemPadding = new Padding(2);
			quoteEscapeComboBox.Localizer = null;
			quoteEscapeComboBox.Location = new System.Drawing.Point(139, 152);
			quoteEscapeComboBox.MaxDropDownItems = 10;
			quoteEscapeComboBox.MaxLength = 32767;
			quoteEscapeComboBox.Name = "quoteEscapeComboBox";
			quoteEscapeComboBox.SelectedIndex = -1;
			quoteEscapeComboBox.SelectedItem = null;
			quoteEscapeComboBox.SelectedListItem = null;
			quoteEscapeComboBox.SelectedValue = null;
			quoteEscapeComboBox.SelectionLength = 0;
			quoteEscapeComboBox.SelectionStart = 0;
			quoteEscapeComboBox.ShowBorder = true;
			quoteEscapeComboBox.Size = new System.Drawing.Size(134, 24);
			quoteEscapeComboBox.TabIndex = 14;
			quoteEscapeComboBox.UseDefaultTheme = true;
			quoteEscapeComboBox.UseSystemTheme = true;
			quoteEscapeComboBox.ValueMember = null;
			quoteEscapeComboBox.SelectedIndexChanged += QuoteEscapeComboBox_SelectedIndexChanged;
			quoteEscapeComboBox.TextUpdate += QuoteEscapeComboBox_TextUpdate;
			// 
			// quoteEscapeLabel
			// 
			quoteEscapeLabel.AutoSize = true;
			quoteEscapeLabel.Location = new System.Drawing.Point(3, 155);
			quoteEscapeLabel.Name = "quoteEscapeLabel";
			quoteEscapeLabel.Size = new System.Drawing.Size(90, 15);
			quoteEscapeLabel.TabIndex = 13;
			quoteEscapeLabel.Text = "##QuoteEscape";
			// 
			// browseButton
			// 
			browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			browseButton.Location = new System.Drawing.Point(516, 3);
			browseButton.Name = "browseButton";
			browseButton.Size = new System.Drawing.Size(36, 23);
			browseButton.TabIndex = 2;
			browseButton.Text = "...";
			browseButton.UseVisualStyleBackColor = true;
			browseButton.Click += BrowseButton_Click;
			// 
			// fileTextBox
			// 
			fileTextBox.AcceptsReturn = false;
			fileTextBox.AcceptsTab = false;
			fileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			fileTextBox.AutoCompleteMode = AutoCompleteMode.None;
			fileTextBox.AutoCompleteSource = AutoCompleteSource.None;
			fileTextBox.AutoHeight = true;
			fileTextBox.BackColor = System.Drawing.SystemColors.Window;
			fileTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			fileTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			fileTextBox.Location = new System.Drawing.Point(139, 5);
			fileTextBox.MaxLength = 32767;
			fileTextBox.Modified = false;
			fileTextBox.Multiline = false;
			fileTextBox.Name = "fileTextBox";
			fileTextBox.PasswordChar = '\0';
			fileTextBox.ReadOnly = false;
			fileTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			fileTextBox.SelectedText = "";
			fileTextBox.SelectionLength = 0;
			fileTextBox.SelectionStart = 0;
			fileTextBox.ShowBorder = true;
			fileTextBox.Size = new System.Drawing.Size(371, 22);
			fileTextBox.TabIndex = 1;
			fileTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			fileTextBox.UseDefaultTheme = true;
			fileTextBox.UseSystemPasswordChar = false;
			fileTextBox.UseSystemTheme = true;
			fileTextBox.WaterMarkText = "";
			fileTextBox.WordWrap = true;
			fileTextBox.TextChanged += FileTextBox_TextChanged;
			fileTextBox.Leave += FileTextBox_Leave;
			// 
			// fileNameLabel
			// 
			fileNameLabel.AutoSize = true;
			fileNameLabel.Location = new System.Drawing.Point(3, 8);
			fileNameLabel.Name = "fileNameLabel";
			fileNameLabel.Size = new System.Drawing.Size(71, 15);
			fileNameLabel.TabIndex = 0;
			fileNameLabel.Text = "##FileName";
			// 
			// dataGrid
			// 
			dataGrid.AllowAddNewRow = false;
			dataGrid.AllowColumnDrag = false;
			dataGrid.AllowDeleteRow = false;
			dataGrid.AllowEditing = true;
			dataGrid.AllowMultiSelect = false;
			dataGrid.AllowPasteRows = true;
			dataGrid.AllowRowDrag = false;
			dataGrid.AllowRowResizing = false;
			dataGrid.AllowSort = true;
			dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
			dataGrid.AutoScrollAreaSize = 20;
			dataGrid.BackColor = System.Drawing.SystemColors.Window;
			dataGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
			dataGrid.CheckOnlyOnExactClick = false;
			dataGrid.ColumnAutoSize = false;
			dataGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
			dataGrid.DefaultRowHeight = 25;
			dataGrid.EditStyle = EditStyle.Editable;
			dataGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
			dataGrid.ExtendLastColumn = false;
			dataGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
			dataGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
			dataGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.NonEditable;
			dataGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
			dataGrid.FixedColumns = 1;
			dataGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
			dataGrid.FixedRows = 1;
			dataGrid.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGrid.IconColor = System.Drawing.SystemColors.WindowText;
			dataGrid.Location = new System.Drawing.Point(3, 209);
			dataGrid.Name = "dataGrid";
			dataGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
			dataGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
			dataGrid.OffsetOnlyTreeColumn = false;
			dataGrid.SelectedArrowColor = System.Drawing.Color.Black;
			dataGrid.ShowColumnLines = true;
			dataGrid.ShowRowLines = true;
			dataGrid.Size = new System.Drawing.Size(549, 230);
			dataGrid.SymbolColor = System.Drawing.Color.Black;
			dataGrid.TabIndex = 15;
			dataGrid.VerticalTextInColumns = false;
			// 
			// previewButton
			// 
			previewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			previewButton.Location = new System.Drawing.Point(477, 445);
			previewButton.Name = "previewButton";
			previewButton.Size = new System.Drawing.Size(75, 23);
			previewButton.TabIndex = 16;
			previewButton.Text = "##Preview";
			previewButton.UseVisualStyleBackColor = true;
			previewButton.Click += PreviewButton_Click;
			// 
			// firstLineHeaderCheckBox
			// 
			firstLineHeaderCheckBox.AutoSize = true;
			firstLineHeaderCheckBox.Checked = true;
			firstLineHeaderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			firstLineHeaderCheckBox.Location = new System.Drawing.Point(3, 184);
			firstLineHeaderCheckBox.Name = "firstLineHeaderCheckBox";
			firstLineHeaderCheckBox.Size = new System.Drawing.Size(122, 19);
			firstLineHeaderCheckBox.TabIndex = 17;
			firstLineHeaderCheckBox.Text = "##FirstLineHeader";
			firstLineHeaderCheckBox.UseVisualStyleBackColor = true;
			firstLineHeaderCheckBox.CheckedChanged += FirstLineHeaderCheckBox_CheckedChanged;
			// 
			// lineDelimitersComboBox
			// 
			lineDelimitersComboBox.AllowCustomValues = true;
			lineDelimitersComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lineDelimitersComboBox.BackColor = System.Drawing.SystemColors.Window;
			lineDelimitersComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			lineDelimitersComboBox.ItemOffset = 3;
			lineDelimitersComboBox.ItemPadding = new Padding(2);
			lineDelimitersComboBox.Location = new System.Drawing.Point(139, 92);
			lineDelimitersComboBox.Name = "lineDelimitersComboBox";
			lineDelimitersComboBox.ShowBorder = true;
			lineDelimitersComboBox.Size = new System.Drawing.Size(413, 24);
			lineDelimitersComboBox.TabIndex = 8;
			lineDelimitersComboBox.UseDefaultTheme = true;
			lineDelimitersComboBox.SelectedItemsChanged += LineSeparatorComboBox_SelectedItemsChanged;
			// 
			// valueDelimitersComboBox
			// 
			valueDelimitersComboBox.AllowCustomValues = true;
			valueDelimitersComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			valueDelimitersComboBox.BackColor = System.Drawing.SystemColors.Window;
			valueDelimitersComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			valueDelimitersComboBox.ItemOffset = 3;
			valueDelimitersComboBox.ItemPadding = new Padding(2);
			valueDelimitersComboBox.Location = new System.Drawing.Point(139, 62);
			valueDelimitersComboBox.Name = "valueDelimitersComboBox";
			valueDelimitersComboBox.ShowBorder = true;
			valueDelimitersComboBox.Size = new System.Drawing.Size(413, 24);
			valueDelimitersComboBox.TabIndex = 6;
			valueDelimitersComboBox.UseDefaultTheme = true;
			valueDelimitersComboBox.SelectedItemsChanged += ValueSeparatorComboBox_SelectedItemsChanged;
			// 
			// CsvImportControl
			// 
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(firstLineHeaderCheckBox);
			Controls.Add(previewButton);
			Controls.Add(fileNameLabel);
			Controls.Add(browseButton);
			Controls.Add(fileTextBox);
			Controls.Add(quoteEscapeComboBox);
			Controls.Add(quoteEscapeLabel);
			Controls.Add(endQuoteComboBox);
			Controls.Add(endQuoteLabel);
			Controls.Add(startQuoteComboBox);
			Controls.Add(startQuoteLabel);
			Controls.Add(lineDelimitersComboBox);
			Controls.Add(valueDelimitersComboBox);
			Controls.Add(lineDelimitersLabel);
			Controls.Add(valueDelimitersLabel);
			Controls.Add(encodingComboBox);
			Controls.Add(encodingLabel);
			Controls.Add(dataGrid);
			Name = "CsvImportControl";
			Size = new System.Drawing.Size(555, 471);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private string fileName;
		private GarreTix.Controls.FastGrid.FastGrid dataGrid;
		private System.Windows.Forms.Label encodingLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox encodingComboBox;
		private System.Windows.Forms.Label valueDelimitersLabel;
		private System.Windows.Forms.Label lineDelimitersLabel;
		private MultiValueComboBox valueDelimitersComboBox;
		private MultiValueComboBox lineDelimitersComboBox;
		private System.Windows.Forms.Label startQuoteLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox startQuoteComboBox;
		private GarreTix.Controls.ThemedControls.ThemedComboBox endQuoteComboBox;
		private System.Windows.Forms.Label endQuoteLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox quoteEscapeComboBox;
		private System.Windows.Forms.Label quoteEscapeLabel;
		private System.Windows.Forms.Button browseButton;
		private GarreTix.Controls.ThemedControls.ThemedTextBox fileTextBox;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.Button previewButton;
		private System.Windows.Forms.CheckBox firstLineHeaderCheckBox;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
				fileTextBox.Text = value;
				UpdateDataPreview();
			}
		}

		public string LocalizedFormName => "CsvImportControl";
		public event EventHandler DataSourceChanged;

		protected virtual void OnDataSourceChanged(EventArgs e)
		{
			UpdateDataPreview();
			DataSourceChanged?.Invoke(this, e);
		}

		private bool initialized = false;
		private System.ComponentModel.IContainer components = null;

		public CsvImportControl()
		{
			InitializeComponent();
			InitializeComboBoxes();

			initialized = true;
			UpdateDataPreview();
			ApplyLocalization();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateDataPreview();
		}
	}
}
