/*
 * A WinForms user control that lets the user choose a JSON file and a text encoding, shows the
 * first 50 items in a preview grid, and builds a command that writes those two settings onto a
 * JsonFileDataSource. Browsing, leaving the file box, changing the encoding and pressing Preview
 * all go through OnDataSourceChanged, which rebuilds the preview and then raises
 * DataSourceChanged. Typing in the file box only updates the fileName field. SetDataSource copies
 * an existing source's file name and encoding into the controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Dialogs.DataSources
{
    public class JsonImportControl : UserControl, IDataSourceControl, ILocalizable
    {
        public JsonImportControl()
        {
            InitializeComponent();

            InitializeComboBoxes();
            ApplyLocalization();

            // Set last so that UpdateDataPreview, which returns early while this is false, does
            // nothing for events fired while the controls are built and the encoding list is
            // filled.
            initialized = true;
        }

        private void InitializeComboBoxes()
        {
            CommonHelpers.InitializeEncodingComboBox(encodingComboBox);
        }

        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fileTextBox.Text = dialog.FileName;
                this.fileName = fileTextBox.Text;
            }
            // Raised even when the dialog is cancelled, so the preview is refreshed from the
            // current file name either way.
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Updates the data grid with preview data.
        /// </summary>
        private void UpdateDataPreview()
        {
            // No preview while the control is hidden, still being constructed, or has no file
            // name.
            if (!Visible || !initialized || string.IsNullOrEmpty(fileName)) return;

            // A temporary source built only to read preview rows; the source being edited is
            // changed only through GetUpdateDataSourceCommand.
            var ds = new JsonFileDataSource(null);
            ds.FileName = FileName;
            ds.Encoding = this.GetSelectedEncoding();
            
            // Get first 50 items for preview
            var items = ds.GetItems(0, 50).Select(x => x.Data.ToList()).ToList();
            // Each item's Data is turned into a list, so every grid row is the list of that item's
            // values.
            CommonHelpers.BindRows(dataGrid, items);
        }

        private System.Text.Encoding GetSelectedEncoding()
        {
            // Returns null when nothing is selected or the selected item does not wrap an
            // Encoding.
            return (encodingComboBox.SelectedItem as GarreTix.Common.Utils.ObjectComboItem)?.ObjectItem as System.Text.Encoding;
        }

        private void FileTextBox_Leave(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void EncodingComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void FileTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Only records the text; the preview is rebuilt on Leave, not on each keystroke.
            fileName = fileTextBox.Text;
        }

        private void PreviewButton_Click(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void ProcessByLinesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void RegexTextBox_Leave(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        public GarreTix.Common.Commands.Command GetUpdateDataSourceCommand(DataSource dataSource)
        {
            if (dataSource is JsonFileDataSource ds)
            {
                var command = new UpdateJsonDataSourcePropertiesCommand(
                    ds,
                    this.fileName,
                    GetSelectedEncoding());
                // The command is applied here, so callers receive one whose changes are already in
                // effect; any other source type gets null.
                command.Execute();
                return command;
            }
            return null;
        }

        #region ILocalizable

        public string LocalizedFormName => "JsonImportControl"; 

        public SpecializedLocalizer ApplyLocalization()
        {
            var controlLocalizer = Localizer.Instance.GetControlLocalizer(this);
            controlLocalizer.AutoLocalizeControl(this);

            return controlLocalizer;
        }

        #endregion

        #region IDataSourceControl

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get => fileName;
            set
            {
                fileName = value;
                // Setting the text box fires TextChanged, which writes the same value back into
                // fileName; the preview refreshes, but DataSourceChanged is not raised.
                fileTextBox.Text = value;
                UpdateDataPreview();
            }
        }

        public void SetDataSource(JsonFileDataSource dataSource)
        {
            this.FileName = dataSource.FileName;
            this.encodingComboBox.SetSelectedObjectItemValue(dataSource.Encoding, -1);
        }

        public event System.EventHandler DataSourceChanged;
        protected virtual void OnDataSourceChanged(System.EventArgs e)
        {
            // The preview is rebuilt before listeners are notified.
            UpdateDataPreview();
            DataSourceChanged?.Invoke(this, e);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.encodingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.encodingLabel = new System.Windows.Forms.Label();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.fileTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.previewButton = new System.Windows.Forms.Button();
            this.dataGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            //
            // encodingComboBox
            //
            this.encodingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.encodingComboBox.AutoCompleteFromDropDown = false;
            this.encodingComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.encodingComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.encodingComboBox.AutoHeight = true;
            this.encodingComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.encodingComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.encodingComboBox.ButtonSize = 20;
            this.encodingComboBox.CustomItemDrawing = false;
            this.encodingComboBox.DataSource = null;
            this.encodingComboBox.DisplayMember = null;
            this.encodingComboBox.DropDownHeight = 0;
            this.encodingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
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
            this.encodingComboBox.Size = new System.Drawing.Size(491, 24);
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
            this.encodingLabel.Size = new System.Drawing.Size(78, 15);
            this.encodingLabel.TabIndex = 3;
            this.encodingLabel.Text = "##Encoding";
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
            this.browseButton.Location = new System.Drawing.Point(594, 3);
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
            this.fileTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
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
            this.fileTextBox.Size = new System.Drawing.Size(449, 22);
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
            // previewButton
            //
            this.previewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.previewButton.Location = new System.Drawing.Point(555, 491);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(75, 23);
            this.previewButton.TabIndex = 17;
            this.previewButton.Text = "##Preview";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.PreviewButton_Click);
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
            this.dataGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.SingleClick;
            this.dataGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            this.dataGrid.ExtendLastColumn = false;
            this.dataGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedCellEditStyle = (GarreTix.Controls.FastGrid.EditStyle)(-1);
            this.dataGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.FixedColumns = 1;
            this.dataGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.FixedRows = 1;
            this.dataGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.Location = new System.Drawing.Point(3, 63);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.dataGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.dataGrid.OffsetOnlyTreeColumn = false;
            this.dataGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.dataGrid.ShowColumnLines = true;
            this.dataGrid.ShowRowLines = true;
            this.dataGrid.Size = new System.Drawing.Size(627, 422);
            this.dataGrid.SymbolColor = System.Drawing.Color.Black;
            this.dataGrid.TabIndex = 10;
            this.dataGrid.VerticalTextInColumns = false;
            //
            // JsonImportControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.encodingComboBox);
            this.Controls.Add(this.encodingLabel);
            this.Controls.Add(this.dataGrid);
            this.Name = "JsonImportControl";
            this.Size = new System.Drawing.Size(633, 517);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Mirrors the file text box and is the value passed to the update command.
        /// </summary>
        private string fileName;
        private bool initialized = false;
        
        // Main Components
        private GarreTix.Controls.FastGrid.FastGrid dataGrid;
        private GarreTix.Controls.ThemedControls.ThemedComboBox encodingComboBox;
        private System.Windows.Forms.Label encodingLabel;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.Button browseButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox fileTextBox;
        private System.Windows.Forms.Button previewButton;

        private System.ComponentModel.IContainer components = null;
    }
}
