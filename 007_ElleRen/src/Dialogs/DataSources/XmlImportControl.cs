/*
 * Lets the user configure an XML file data source by file path, encoding and XPath, and shows a
 * preview grid of the column headers plus the items returned by GetItems(0, 50). Most edits go
 * through OnDataSourceChanged, which rebuilds the preview and then raises DataSourceChanged so the
 * host can react. The fileName field mirrors the file text box and is what both the preview and
 * GetUpdateDataSourceCommand read. The constructor sets initialized last, so events fired during
 * setup build no preview.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DataSources {
    public class XmlImportControl : UserControl, IDataSourceControl, ILocalizable {
        /// <summary>
        /// Kept equal to fileTextBox.Text by FileTextBox_TextChanged, so it can run ahead of the
        /// last preview.
        /// </summary>
        private string fileName = null;

        private FastGrid dataGrid;
        private ThemedComboBox encodingComboBox;
        private Label encodingLabel;
        private Label fileNameLabel;
        private Button browseButton;
        private ThemedTextBox fileTextBox;
        private Button previewButton;
        private ThemedTextBox xPathTextBox;
        private Label xPathLabel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName {
            get { return fileName; }
            // Writing the text box also fires TextChanged, which stores the same value into
            // fileName again before the preview refresh.
            set {
                this.fileName = value;
                this.fileTextBox.Text = value;
                UpdateDataPreview();
            }
        }

        /// <summary>
        /// Stays false until the constructor ends, so combo box setup and designer events cannot
        /// load a file.
        /// </summary>
        private bool initialized = false;

        private IContainer components = null;

        public XmlImportControl() {
            InitializeComponent();
            InitializeComboBoxes();
            ApplyLocalization();
            this.initialized = true;
        }

        private void InitializeComboBoxes() {
            CommonHelpers.InitializeEncodingComboBox(encodingComboBox);
        }

        /// <summary>
        /// A cancelled dialog keeps the old path but still refreshes the preview; DataSourceChanged
        /// is not raised here.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK) {
                this.fileTextBox.Text = dialog.FileName;
                this.fileName = fileTextBox.Text;
            }
            UpdateDataPreview();
        }

        /// <summary>
        /// Builds a throwaway XmlFileDataSource from the current UI values. The header list is
        /// inserted as row 0, which the grid shows as its single fixed row (FixedRows = 1).
        /// </summary>
        private void UpdateDataPreview() {
            if (!this.Visible || !initialized)
                return;

            if (string.IsNullOrEmpty(fileName)) return;

            var source = new XmlFileDataSource(null);
            source.FileName = FileName;
            source.Encoding = GetSelectedEncoding();
            source.XmlPath = xPathTextBox.Text;
            var headers = source.GetColumns();
            var rows = source.GetItems(0, 50).Select(x => x.Data.ToList()).ToList();
            rows.Insert(0, headers);
            CommonHelpers.BindRows(dataGrid, rows);
        }

        private Encoding GetSelectedEncoding() {
            // Null when nothing is selected or the item is not an ObjectComboItem holding an
            // Encoding.
            return (encodingComboBox.SelectedItem as ObjectComboItem)?.ObjectItem as Encoding;
        }

        private void FileTextBox_Leave(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        private void EncodingComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Only stores the path; the preview and notification wait for Leave, so typing does not
        /// reload the file on each keystroke.
        /// </summary>
        private void FileTextBox_TextChanged(object sender, EventArgs e) {
            this.fileName = fileTextBox.Text;
        }

        private void PreviewButton_Click(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        private void ProcessByLinesCheckBox_CheckedChanged(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        private void RegexTextBox_Leave(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Returns null for any other data source type, so callers must handle that case.
        /// </summary>
        public Command GetUpdateDataSourceCommand(DataSource dataSource) {
            if (dataSource is XmlFileDataSource source) {
                var dsCommand = new UpdateXmlDataSourceCommand(source, fileName,
                    GetSelectedEncoding(),
                    xPathTextBox.Text);

                return dsCommand;
            }
            return null;
        }

        public SpecializedLocalizer ApplyLocalization() {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// The preview is rebuilt before listeners are notified, so handlers see the refreshed
        /// grid.
        /// </summary>
        protected virtual void OnDataSourceChanged(EventArgs e) {
            UpdateDataPreview();
            this.DataSourceChanged?.Invoke(this, e);
        }

        public event EventHandler DataSourceChanged;

        /// <summary>
        /// Setting FileName refreshes the preview with the old encoding and XPath; the encoding and
        /// XPath changes that follow can each refresh it again and raise DataSourceChanged.
        /// </summary>
        public void SetDataSource(XmlFileDataSource dataSource) {
            this.FileName = dataSource.FileName;
            this.encodingComboBox.SetSelectedObjectItemValue(dataSource.Encoding, -1);
            this.xPathTextBox.Text = dataSource.XmlPath;
        }

        public string LocalizedFormName {
            get { return "XmlImportControl"; }
        }

        /// <summary>
        /// Unlike the file box, the XPath box rebuilds the preview and notifies listeners on every
        /// text change.
        /// </summary>
        private void XPathTextBox_TextChanged(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.encodingComboBox = new ThemedComboBox();
            this.encodingLabel = new Label();
            this.fileNameLabel = new Label();
            this.browseButton = new Button();
            this.fileTextBox = new ThemedTextBox();
            this.previewButton = new Button();
            this.dataGrid = new FastGrid();
            this.xPathTextBox = new ThemedTextBox();
            this.xPathLabel = new Label();
            this.SuspendLayout();
            // 
            // encodingComboBox
            // 
            this.encodingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.encodingComboBox.AutoCompleteFromDropDown = false;
            this.encodingComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.encodingComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.encodingComboBox.AutoHeight = true;
            this.encodingComboBox.BackColor = SystemColors.Window;
            this.encodingComboBox.BorderColor = SystemColors.WindowFrame;
            this.encodingComboBox.ButtonSize = 20;
            this.encodingComboBox.CustomItemDrawing = false;
            this.encodingComboBox.DataSource = null;
            this.encodingComboBox.DisplayMember = null;
            this.encodingComboBox.DropDownHeight = 0;
            this.encodingComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.encodingComboBox.DropDownWidth = 0;
            this.encodingComboBox.ItemCreationFunc = null;
            this.encodingComboBox.ItemHeight = null;
            this.encodingComboBox.ItemOffset = 3;
            this.encodingComboBox.ItemPadding = new Padding(2);
            this.encodingComboBox.Localizer = null;
            this.encodingComboBox.Location = new Point(139, 33);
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
            this.encodingComboBox.Size = new Size(491, 24);
            this.encodingComboBox.TabIndex = 4;
            this.encodingComboBox.UseDefaultTheme = true;
            this.encodingComboBox.UseSystemTheme = true;
            this.encodingComboBox.ValueMember = null;
            this.encodingComboBox.SelectedIndexChanged += new EventHandler(this.EncodingComboBox_SelectedIndexChanged);
            // 
            // encodingLabel
            // 
            this.encodingLabel.AutoSize = true;
            this.encodingLabel.Location = new Point(3, 36);
            this.encodingLabel.Name = "encodingLabel";
            this.encodingLabel.Size = new Size(78, 15);
            this.encodingLabel.TabIndex = 3;
            this.encodingLabel.Text = "##Encoding";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new Point(3, 9);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new Size(71, 15);
            this.fileNameLabel.TabIndex = 0;
            this.fileNameLabel.Text = "##FileName";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.browseButton.Location = new Point(594, 5);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(36, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // fileTextBox
            // 
            this.fileTextBox.AcceptsReturn = false;
            this.fileTextBox.AcceptsTab = false;
            this.fileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.fileTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.fileTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.fileTextBox.AutoHeight = true;
            this.fileTextBox.BackColor = SystemColors.Window;
            this.fileTextBox.BorderColor = SystemColors.WindowFrame;
            this.fileTextBox.CharacterCasing = CharacterCasing.Normal;
            this.fileTextBox.Location = new Point(139, 5);
            this.fileTextBox.MaxLength = 32767;
            this.fileTextBox.Modified = false;
            this.fileTextBox.Multiline = false;
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.PasswordChar = '\0';
            this.fileTextBox.ReadOnly = false;
            this.fileTextBox.ScrollBars = ScrollBars.None;
            this.fileTextBox.SelectedText = "";
            this.fileTextBox.SelectionLength = 0;
            this.fileTextBox.SelectionStart = 0;
            this.fileTextBox.ShowBorder = true;
            this.fileTextBox.Size = new Size(449, 22);
            this.fileTextBox.TabIndex = 1;
            this.fileTextBox.TextAlign = HorizontalAlignment.Left;
            this.fileTextBox.UseDefaultTheme = true;
            this.fileTextBox.UseSystemPasswordChar = false;
            this.fileTextBox.UseSystemTheme = true;
            this.fileTextBox.WaterMarkText = "";
            this.fileTextBox.WordWrap = true;
            this.fileTextBox.TextChanged += new EventHandler(this.FileTextBox_TextChanged);
            this.fileTextBox.Leave += new EventHandler(this.FileTextBox_Leave);
            // 
            // previewButton
            // 
            this.previewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.previewButton.Location = new Point(555, 491);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new Size(75, 23);
            this.previewButton.TabIndex = 8;
            this.previewButton.Text = "##Preview";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new EventHandler(this.PreviewButton_Click);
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
            this.dataGrid.AllowSort = true;
            this.dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGrid.ArrowColor = SystemColors.WindowText;
            this.dataGrid.AutoScrollAreaSize = 20;
            this.dataGrid.BackColor = SystemColors.Window;
            this.dataGrid.BorderColor = SystemColors.ControlDark;
            this.dataGrid.CheckOnlyOnExactClick = false;
            this.dataGrid.ColumnAutoSize = false;
            this.dataGrid.ColumnLineColor = SystemColors.WindowText;
            this.dataGrid.DefaultRowHeight = 25;
            this.dataGrid.EditStyle = EditStyle.Default;
            this.dataGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
            this.dataGrid.ExtendLastColumn = false;
            this.dataGrid.FixedBackColor1 = SystemColors.ButtonFace;
            this.dataGrid.FixedBackColor2 = SystemColors.ButtonFace;
            this.dataGrid.FixedCellEditStyle = EditStyle.None;
            this.dataGrid.FixedColumnLineColor = SystemColors.WindowText;
            this.dataGrid.FixedColumns = 1;
            this.dataGrid.FixedForeColor = SystemColors.ControlText;
            this.dataGrid.FixedRows = 1;
            this.dataGrid.ForeColor = SystemColors.WindowText;
            this.dataGrid.IconColor = SystemColors.WindowText;
            this.dataGrid.Location = new Point(3, 91);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.NodeButtonBackgroundColor = Color.White;
            this.dataGrid.NodeButtonBorderColor = Color.Gray;
            this.dataGrid.OffsetOnlyTreeColumn = false;
            this.dataGrid.SelectedArrowColor = Color.Black;
            this.dataGrid.ShowColumnLines = true;
            this.dataGrid.ShowRowLines = true;
            this.dataGrid.Size = new Size(627, 394);
            this.dataGrid.SymbolColor = Color.Black;
            this.dataGrid.TabIndex = 7;
            this.dataGrid.VerticalTextInColumns = false;
            // 
            // xPathTextBox
            // 
            this.xPathTextBox.AcceptsReturn = false;
            this.xPathTextBox.AcceptsTab = false;
            this.xPathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.xPathTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.xPathTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.xPathTextBox.AutoHeight = true;
            this.xPathTextBox.BackColor = SystemColors.Window;
            this.xPathTextBox.BorderColor = SystemColors.WindowFrame;
            this.xPathTextBox.CharacterCasing = CharacterCasing.Normal;
            this.xPathTextBox.Location = new Point(139, 63);
            this.xPathTextBox.MaxLength = 32767;
            this.xPathTextBox.Modified = false;
            this.xPathTextBox.Multiline = false;
            this.xPathTextBox.Name = "xPathTextBox";
            this.xPathTextBox.PasswordChar = '\0';
            this.xPathTextBox.ReadOnly = false;
            this.xPathTextBox.ScrollBars = ScrollBars.None;
            this.xPathTextBox.SelectedText = "";
            this.xPathTextBox.SelectionLength = 0;
            this.xPathTextBox.SelectionStart = 0;
            this.xPathTextBox.ShowBorder = true;
            this.xPathTextBox.Size = new Size(491, 22);
            this.xPathTextBox.TabIndex = 6;
            this.xPathTextBox.TextAlign = HorizontalAlignment.Left;
            this.xPathTextBox.UseDefaultTheme = true;
            this.xPathTextBox.UseSystemPasswordChar = false;
            this.xPathTextBox.UseSystemTheme = true;
            this.xPathTextBox.WaterMarkText = "";
            this.xPathTextBox.WordWrap = true;
            this.xPathTextBox.TextChanged += new EventHandler(this.XPathTextBox_TextChanged);
            // 
            // xPathLabel
            // 
            this.xPathLabel.AutoSize = true;
            this.xPathLabel.Location = new Point(3, 67);
            this.xPathLabel.Name = "xPathLabel";
            this.xPathLabel.Size = new Size(66, 15);
            this.xPathLabel.TabIndex = 5;
            this.xPathLabel.Text = "##XmlPath";
            // 
            // XmlImportControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.xPathLabel);
            this.Controls.Add(this.xPathTextBox);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.encodingComboBox);
            this.Controls.Add(this.encodingLabel);
            this.Controls.Add(this.dataGrid);
            this.Name = "XmlImportControl";
            this.Size = new Size(633, 517);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
