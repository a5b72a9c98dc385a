/*
 * Collects the settings for importing a text file through a regular expression: file path,
 * encoding, pattern, whether to process by lines, and line delimiters. Most edits go through
 * OnDataSourceChanged, which reloads a grid preview with RegexFileLoader and then raises
 * DataSourceChanged. SetDataSource fills the controls from a RegexFileDataSource.
 * GetUpdateDataSourceCommand wraps the current settings in an update command. No preview is loaded
 * while the control is hidden or before the constructor finishes.
 */
using GarreTix.Common.IO;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DataSources;

public class RegexImportControl : UserControl, IDataSourceControl, ILocalizable
{
    /// <summary>
    /// Becomes true only at the end of the constructor, so change events raised while the combo
    /// boxes are filled or localized do not load a preview from half-set controls.
    /// </summary>
    private bool initialized = false;
    private string fileName;
    private IContainer components = null;
    private GarreTix.Controls.FastGrid.FastGrid dataGrid;
    private ThemedComboBox encodingComboBox;
    private Label encodingLabel;
    private Label regexLabel;
    private ThemedTextBox regexTextBox;
    private CheckBox processByLinesCheckBox;
    private MultiValueComboBox lineDelimitersComboBox;
    private Label lineDelimitersLabel;
    private Label fileNameLabel;
    private Button browseButton;
    private ThemedTextBox fileTextBox;
    private Button previewButton;

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string FileName
    {
        get { return fileName; }
        // Writing the text box also fires FileTextBox_TextChanged, which copies the same text back
        // into fileName. The preview is then reloaded directly, without raising DataSourceChanged.
        set { fileName = value; fileTextBox.Text = value; UpdateDataPreview(); }
    }

    public string LocalizedFormName => "RegexImportControl";

    public RegexImportControl()
    {
        InitializeComponent();
        InitializeComboBoxes();
        ApplyLocalization();
        initialized = true;
    }

    private void InitializeComboBoxes()
    {
        CommonHelpers.InitializeEncodingComboBox(encodingComboBox);
        CommonHelpers.InitializeLineDelimitersComboBox(lineDelimitersComboBox);
    }

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        var fileDialog = new OpenFileDialog();
        if (fileDialog.ShowDialog() == DialogResult.OK)
        {
            fileTextBox.Text = fileDialog.FileName;
            fileName = fileTextBox.Text;
        }
        // Runs even when the dialog is cancelled, so the preview reloads with the unchanged path.
        OnDataSourceChanged(EventArgs.Empty);
    }


    private void UpdateDataPreview()
    {
        if (!(Visible && initialized)) return;
        if (string.IsNullOrEmpty(fileName)) return;

        var fileLoader = new RegexFileLoader(this.FileName, GetSelectedEncoding());
        fileLoader.LineDelimiters = GetLineDelimiters();
        fileLoader.RegexPattern = regexTextBox.Text;
        fileLoader.ParseByLines = processByLinesCheckBox.Checked;

        var data = fileLoader.Load(0, 50);
        CommonHelpers.BindRows(dataGrid, data);
    }

    private string[] GetLineDelimiters()
    {
        return lineDelimitersComboBox.SelectedItems.Select(x => (string)x.Value).ToArray();
    }

    private Encoding GetSelectedEncoding()
    {
        // Yields null when nothing is selected or the item does not hold an Encoding. That null
        // goes on to the loader and to the update command.
        return (encodingComboBox.SelectedItem as ObjectComboItem)?.ObjectItem as Encoding;
    }

    public event EventHandler DataSourceChanged;

    private void FileTextBox_Leave(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    private void EncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    private void FileTextBox_TextChanged(object sender, EventArgs e)
    {
        // Only keeps the field in step with the text. The preview and the notification wait for
        // Leave, so typing a path does not reload the file on each keystroke.
        fileName = fileTextBox.Text;
    }

    private void PreviewButton_Click(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    private void ProcessByLinesCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    private void RegexTextBox_Leave(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    public GarreTix.Common.Commands.Command GetUpdateDataSourceCommand(DataSource dataSource)
    {
        // Any other data source type gets null, so callers must handle a missing command.
        var regexDataSource = dataSource as RegexFileDataSource;
        if (regexDataSource != null)
        {
            var command = new UpdateRegexDataSourceCommand(regexDataSource, this.fileName,
                this.GetSelectedEncoding(),
                this.GetLineDelimiters().ToList(),
                this.regexTextBox.Text,
                this.processByLinesCheckBox.Checked);
            return command;
        }

        return null;
    }

    public List<string> GetColumnNames()
    {
        // An invalid pattern makes the Regex constructor throw. Group names come numbered groups
        // first, then named ones, and include "0" for the whole match; for example,
        // (?<a>\d+)-(\w+) gives "0", "1", "a".
        var regex = new Regex(regexTextBox.Text);
        var names = regex.GetGroupNames().ToList();
        return names;
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        var localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);
        return localizer;
    }

    private void RegexTextBox_TextChanged(object sender, EventArgs e)
    {
        // Unlike the file path, the pattern triggers a reload on every keystroke, so intermediate
        // patterns are previewed too.
        OnDataSourceChanged(EventArgs.Empty);
    }

    private void LineDelimitersComboBox_SelectedItemsChanged(object sender, EventArgs e)
    {
        OnDataSourceChanged(EventArgs.Empty);
    }

    public void SetDataSource(RegexFileDataSource dataSource)
    {
        // The FileName setter previews at once, still using the old pattern and encoding. Each
        // later assignment may fire its own change handler and reload again.
        this.FileName = dataSource.FileName;
        this.regexTextBox.Text = dataSource.Regex;
        encodingComboBox.SetSelectedObjectItemValue(dataSource.Encoding, -1);
        processByLinesCheckBox.Checked = dataSource.ProcessByLines;
        // Clearing first keeps delimiters from the earlier selection from mixing with the loaded
        // ones.
        lineDelimitersComboBox.ClearSelectedItems();
        lineDelimitersComboBox.SetSelectedItemsByValues(dataSource.LineDelimiters);
    }

    protected virtual void OnDataSourceChanged(EventArgs e)
    {
        // The grid is refreshed before subscribers are notified, so handlers already see the new
        // preview.
        UpdateDataPreview();
        DataSourceChanged?.Invoke(this, e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the child controls and wires their handlers. It must run before InitializeComboBoxes
    /// and ApplyLocalization, which work on these controls.
    /// </summary>
    private void InitializeComponent()
    {
        this.encodingComboBox = new ThemedComboBox();
        this.encodingLabel = new Label();
        this.regexLabel = new Label();
        this.regexTextBox = new ThemedTextBox();
        this.processByLinesCheckBox = new CheckBox();
        this.lineDelimitersLabel = new Label();
        this.fileNameLabel = new Label();
        this.browseButton = new Button();
        this.fileTextBox = new ThemedTextBox();
        this.previewButton = new Button();
        this.lineDelimitersComboBox = new MultiValueComboBox();
        this.dataGrid = new GarreTix.Controls.FastGrid.FastGrid();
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
        // regexLabel
        // 
        this.regexLabel.AutoSize = true;
        this.regexLabel.Location = new Point(3, 66);
        this.regexLabel.Name = "regexLabel";
        this.regexLabel.Size = new Size(53, 15);
        this.regexLabel.TabIndex = 5;
        this.regexLabel.Text = "##Regex";
        // 
        // regexTextBox
        // 
        this.regexTextBox.AcceptsReturn = false;
        this.regexTextBox.AcceptsTab = false;
        this.regexTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.regexTextBox.AutoCompleteMode = AutoCompleteMode.None;
        this.regexTextBox.AutoCompleteSource = AutoCompleteSource.None;
        this.regexTextBox.AutoHeight = true;
        this.regexTextBox.BackColor = SystemColors.Window;
        this.regexTextBox.BorderColor = SystemColors.WindowFrame;
        this.regexTextBox.CharacterCasing = CharacterCasing.Normal;
        this.regexTextBox.Location = new Point(139, 63);
        this.regexTextBox.MaxLength = 32767;
        this.regexTextBox.Modified = false;
        this.regexTextBox.Multiline = true;
        this.regexTextBox.Name = "regexTextBox";
        this.regexTextBox.PasswordChar = '\0';
        this.regexTextBox.ReadOnly = false;
        this.regexTextBox.ScrollBars = ScrollBars.Vertical;
        this.regexTextBox.SelectedText = "";
        this.regexTextBox.SelectionLength = 0;
        this.regexTextBox.SelectionStart = 0;
        this.regexTextBox.ShowBorder = true;
        this.regexTextBox.Size = new Size(491, 66);
        this.regexTextBox.TabIndex = 6;
        this.regexTextBox.TextAlign = HorizontalAlignment.Left;
        this.regexTextBox.UseDefaultTheme = true;
        this.regexTextBox.UseSystemPasswordChar = false;
        this.regexTextBox.UseSystemTheme = true;
        this.regexTextBox.WaterMarkText = "";
        this.regexTextBox.WordWrap = true;
        this.regexTextBox.TextChanged += new EventHandler(this.RegexTextBox_TextChanged);
        this.regexTextBox.Leave += new EventHandler(this.RegexTextBox_Leave);
        // 
        // processByLinesCheckBox
        // 
        this.processByLinesCheckBox.AutoSize = true;
        this.processByLinesCheckBox.Checked = true;
        this.processByLinesCheckBox.CheckState = CheckState.Checked;
        this.processByLinesCheckBox.Location = new Point(6, 135);
        this.processByLinesCheckBox.Name = "processByLinesCheckBox";
        this.processByLinesCheckBox.Size = new Size(120, 19);
        this.processByLinesCheckBox.TabIndex = 7;
        this.processByLinesCheckBox.Text = "##ProcessByLines";
        this.processByLinesCheckBox.UseVisualStyleBackColor = true;
        this.processByLinesCheckBox.CheckedChanged += new EventHandler(this.ProcessByLinesCheckBox_CheckedChanged);
        // 
        // lineDelimitersLabel
        // 
        this.lineDelimitersLabel.AutoSize = true;
        this.lineDelimitersLabel.Location = new Point(35, 155);
        this.lineDelimitersLabel.Name = "lineDelimitersLabel";
        this.lineDelimitersLabel.Size = new Size(96, 15);
        this.lineDelimitersLabel.TabIndex = 8;
        this.lineDelimitersLabel.Text = "##LineDelimiters";
        // 
        // fileNameLabel
        // 
        this.fileNameLabel.AutoSize = true;
        this.fileNameLabel.Location = new Point(3, 8);
        this.fileNameLabel.Name = "fileNameLabel";
        this.fileNameLabel.Size = new Size(71, 15);
        this.fileNameLabel.TabIndex = 0;
        this.fileNameLabel.Text = "##FileName";
        // 
        // browseButton
        // 
        this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.browseButton.Location = new Point(594, 3);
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
        this.previewButton.TabIndex = 17;
        this.previewButton.Text = "##Preview";
        this.previewButton.UseVisualStyleBackColor = true;
        this.previewButton.Click += new EventHandler(this.PreviewButton_Click);
        // 
        // lineDelimitersComboBox
        // 
        this.lineDelimitersComboBox.AllowCustomValues = true;
        this.lineDelimitersComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lineDelimitersComboBox.BackColor = SystemColors.Window;
        this.lineDelimitersComboBox.BorderColor = SystemColors.WindowFrame;
        this.lineDelimitersComboBox.ItemOffset = 3;
        this.lineDelimitersComboBox.ItemPadding = new Padding(2);
        this.lineDelimitersComboBox.Location = new Point(139, 152);
        this.lineDelimitersComboBox.Name = "lineDelimitersComboBox";
        this.lineDelimitersComboBox.ShowBorder = true;
        this.lineDelimitersComboBox.Size = new Size(491, 24);
        this.lineDelimitersComboBox.TabIndex = 9;
        this.lineDelimitersComboBox.UseDefaultTheme = true;
        this.lineDelimitersComboBox.SelectedItemsChanged += new EventHandler(this.LineDelimitersComboBox_SelectedItemsChanged);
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
        this.dataGrid.Location = new Point(3, 182);
        this.dataGrid.Name = "dataGrid";
        this.dataGrid.NodeButtonBackgroundColor = Color.White;
        this.dataGrid.NodeButtonBorderColor = Color.Gray;
        this.dataGrid.OffsetOnlyTreeColumn = false;
        this.dataGrid.SelectedArrowColor = Color.Black;
        this.dataGrid.ShowColumnLines = true;
        this.dataGrid.ShowRowLines = true;
        this.dataGrid.Size = new Size(627, 303);
        this.dataGrid.SymbolColor = Color.Black;
        this.dataGrid.TabIndex = 10;
        this.dataGrid.VerticalTextInColumns = false;
        // 
        // RegexImportControl
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.Controls.Add(this.previewButton);
        this.Controls.Add(this.fileNameLabel);
        this.Controls.Add(this.browseButton);
        this.Controls.Add(this.fileTextBox);
        this.Controls.Add(this.lineDelimitersComboBox);
        this.Controls.Add(this.lineDelimitersLabel);
        this.Controls.Add(this.processByLinesCheckBox);
        this.Controls.Add(this.regexTextBox);
        this.Controls.Add(this.regexLabel);
        this.Controls.Add(this.encodingComboBox);
        this.Controls.Add(this.encodingLabel);
        this.Controls.Add(this.dataGrid);
        this.Name = "RegexImportControl";
        this.Size = new Size(633, 517);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
