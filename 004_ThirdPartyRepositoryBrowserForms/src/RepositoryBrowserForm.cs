/*
 * Shows the contents of a repository, reached only through an IRepositoryBrowser, in a grid dialog
 * used either to open or to save a file. The grid is rebuilt by BindData from the current path and
 * the selected file-format filter, and each row keeps its repository item in Tag. Navigation,
 * renaming, folder creation and deletion all go through the browser and then rebind the grid. Once
 * the dialog closes, callers read SelectedFile or call Save, LoadFile, LoadFileBytes or
 * LoadFileTo, which act on the current folder, the typed name or the selected row.
 */
using System.ComponentModel;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ThirdPartyRepositoryBrowser.Core;

namespace ThirdPartyRepositoryBrowser.Forms;

public enum RepositoryBrowserFormMode
{
    Open,
    Save
}

public class RepositoryBrowserForm : EnhancedForm
{
    /// <summary>
    /// Both icons are loaded once per form instance and are reused for every grid row that GetIcon
    /// builds.
    /// </summary>
    private readonly System.Drawing.Image _folderIcon = Properties.Resources.Folder;
    private readonly System.Drawing.Image _fileIcon = Properties.Resources.File;

    private IRepositoryBrowser repositoryBrowser;
    private IRepositoryPath? currentPath;
    private string? filter;
    private GridColumn? _iconColumn;
    private GridColumn? _nameColumn;
    private GridColumn? _changeDateColumn;
    private GridColumn? _changeUserColumn;
    private GridColumn? _fileSizeColumn;
    private SpecializedLocalizer? localizer;
    private RepositoryBrowserFormMode _mode = RepositoryBrowserFormMode.Open;
    private string? _selectedFilter;

    private IContainer? components = null;
    private FastGrid repositoryGrid;
    private Button okButton;
    private Button cancelButton;
    private Label filenameLabel;
    private Label fileFormatLabel;
    private ThemedTextBox nameTextBox;
    private ThemedComboBox fileFormatComboBox;
    private ThemedTextBox pathTextBox;
    private ToolStrip toolStrip;
    private ToolStripButton goToParentFolderToolStripButton;
    private ToolStripButton refreshToolStripButton;
    private ToolStripButton createFolderToolStripButton;
    private Label pathLabel;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton deleteToolStripButton;

    /// <summary>
    /// The form takes ownership of the browser: Dispose disposes it.
    /// </summary>
    public RepositoryBrowserForm(IRepositoryBrowser repositoryBrowser)
    {
        InitializeComponent();
        this.repositoryBrowser = repositoryBrowser;
        toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
    }

    public override string LocalizedFormName => "GenericRepositoryBrowserForm";

    public IRepositoryBrowser RepositoryBrowser => repositoryBrowser;

    /// <summary>
    /// Setting Mode updates the OK button caption right away, so it can be set before the form is
    /// shown.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public RepositoryBrowserFormMode Mode
    {
        get => _mode;
        set
        {
            _mode = value;
            AdjustFormByMode();
        }
    }

    /// <summary>
    /// Setting this also shows the path in the text box; OpenFolder writes the field and the box
    /// itself for the same effect.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IRepositoryPath? CurrentPath
    {
        get => currentPath;
        set
        {
            currentPath = value;
            pathTextBox.Text = currentPath?.ToString();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string? Filter
    {
        get => filter;
        set => filter = value;
    }

    /// <summary>
    /// With no filter item selected this yields an empty string, never null.
    /// </summary>
    public string? SelectedExtension => (fileFormatComboBox.SelectedItem as FileFilterItem)?.Extension ?? "";

    /// <summary>
    /// The typed name is trimmed and gets the extension only if it does not already end with it, so
    /// "report" with ".txt" gives "report.txt" and "report.txt" stays as it is; with an empty
    /// extension EndsWith("") is true and nothing is added.
    /// </summary>
    public string? SelectedFileName =>
        nameTextBox.Text.Trim() + (nameTextBox.Text.Trim().EndsWith(SelectedExtension!) ? "" : SelectedExtension);

    /// <summary>
    /// The file that Save writes: the name with the filter's extension, in the current folder.
    /// </summary>
    public IRepositoryPath? SelectedFile => repositoryBrowser.CombinePath(currentPath, SelectedFileName);

    /// <summary>
    /// InitializeGrid reads the localizer field, which is assigned only in ApplyLocalization, and
    /// the columns must exist before BindData adds five-value rows in column order.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        InitializeGrid();
        BindData();
        BindFilter();
    }

    public override SpecializedLocalizer? ApplyLocalization()
    {
        localizer = base.ApplyLocalization();
        return localizer;
    }

    private void AdjustFormByMode()
    {
        if (_mode == RepositoryBrowserFormMode.Open)
        {
            okButton.Text = Localizer.Instance.GetGlobalLocalized("Buttons.Open");
        }
        else if (_mode == RepositoryBrowserFormMode.Save)
        {
            okButton.Text = Localizer.Instance.GetGlobalLocalized("Buttons.Save");
        }
    }

    /// <summary>
    /// Filter holds alternating display text and pattern separated by '|', so "Text|*.txt|All|*.*"
    /// becomes two items; a null Filter leaves the combo box untouched.
    /// </summary>
    private void BindFilter()
    {
        if (Filter is null)
            return;
        fileFormatComboBox.BeginUpdate();
        fileFormatComboBox.Clear();
        var p = Filter.Split('|');
        // Entries are read in pairs, the text at each even index and the pattern right after it.
        for (var i = 0; i < p.Length; i += 2)
        {
            var text = p[i];
            var value = p[i + 1];
            fileFormatComboBox.AddItem(new FileFilterItem(text, value));
        }

        fileFormatComboBox.EndUpdate();
        // The first filter entry is selected after the list is filled.
        fileFormatComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Columns are added in the same order as the values BindData passes to AddRow: icon, name,
    /// date, user, size.
    /// </summary>
    private void InitializeGrid()
    {
        repositoryGrid.Clear();
        // The designer sets one fixed column; here it is reset to zero, and the single fixed row
        // is the header.
        repositoryGrid.FixedColumns = 0;
        repositoryGrid.FixedRows = 1;
        _iconColumn = repositoryGrid.AddColumn("Icon", "");
        _iconColumn.BasicWidth = 20;
        _iconColumn.IsResizable = false;
        _nameColumn = repositoryGrid.AddColumn("Name", localizer!.Get("Name")!);
        _nameColumn.IsEditable = true;
        _changeDateColumn = repositoryGrid.AddColumn("ChangeDate", localizer.Get("ChangeDate")!);
        _changeUserColumn = repositoryGrid.AddColumn("ChangeUser", localizer.Get("ChangeUser")!);
        _fileSizeColumn = repositoryGrid.AddColumn("FileSize", localizer.Get("FileSize")!);
    }

    /// <summary>
    /// Lists the items at currentPath with the active filter pattern; a null path and a null filter
    /// are passed through to the browser as they are.
    /// </summary>
    private void BindData()
    {
        repositoryGrid.BeginUpdate();
        // Only data rows are removed, so the header row built by InitializeGrid stays.
        repositoryGrid.ClearNonFixedRows();
        var items = repositoryBrowser.GetItems(currentPath, _selectedFilter);

        foreach (var item in items)
        {
            if (item is IRepositoryFile file)
            {
                var row = repositoryGrid.AddRow(GetIcon(item), file.DisplayName, file.ChangeDate,
                    file.ChangeUserName, FormatFileLength(file.Length)!);
                // The row's Tag holds the item, which GetSelectedItem reads back for every later
                // action.
                row.Tag = file;
            }
            else
            {
                // Items that are not files get no size value.
                var row = repositoryGrid.AddRow(GetIcon(item), item.DisplayName, item.ChangeDate,
                    item.ChangeUserName, null!);
                row.Tag = item;
            }
        }

        repositoryGrid.EndUpdate();
    }

    /// <summary>
    /// Picks the largest binary unit the magnitude reaches, shifts away all but the last factor of
    /// 1024, then divides by 1024 and rounds, so 3,145,728 bytes shifts to 3072 and prints "3 MB",
    /// and 1500 bytes gives 1500/1024 ≈ 1.46 and prints "1 kB". "N0" formats with the current
    /// culture's group separator.
    /// </summary>
    private string? FormatFileLength(long length)
    {
        long absoluteLength = Math.Abs(length);
        switch (absoluteLength)
        {
            case >= 0x1000000000000000:
            {
                const string suffix = "EB";
                // Shifting first keeps the value small before the double division.
                length >>= 50;

                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            case >= 0x4000000000000:
            {
                const string suffix = "PB";
                length >>= 40;

                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            case >= 0x10000000000:
            {
                const string suffix = "TB";
                length >>= 30;

                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            case >= 0x40000000:
            {
                const string suffix = "GB";
                length >>= 20;

                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            case >= 0x100000:
            {
                const string suffix = "MB";
                length >>= 10;

                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            case >= 0x400:
            {
                const string suffix = "kB";
                double round = Math.Round(length / 1024d);
                return round.ToString("N0") + " " + suffix;
            }
            // Below 1024 the exact byte count is shown.
            default:
            {
                const string suffix = "B";
                return length.ToString("N0") + " " + suffix;
            }
        }
    }

    /// <summary>
    /// Any non-folder item gets the file icon; only a null item gets no icon.
    /// </summary>
    private System.Drawing.Image? GetIcon(IRepositoryItem item)
    {
        if (item is IRepositoryFolder)
            return _folderIcon;
        else if (item is not null)
            return _fileIcon;
        return null;
    }

    private IRepositoryItem? GetSelectedItem()
    {
        return repositoryGrid.CurrentRow?.Tag as IRepositoryItem;
    }

    private void RepositoryGrid_DoubleClick(object sender, EventArgs e)
    {
        var item = GetSelectedItem();
        if (item is IRepositoryFolder folder)
        {
            OpenFolder(folder);
        }
    }

    private void OpenFolder(IRepositoryFolder item)
    {
        pathTextBox.Text = item.Path?.ToString();
        currentPath = item.Path;
        BindData();
    }

    /// <summary>
    /// Only files copy their name into the name box, so selecting a folder keeps what the user
    /// typed.
    /// </summary>
    private void RepositoryGrid_CurrentRowChanged(object sender, EventArgs e)
    {
        var item = GetSelectedItem();
        if (item is IRepositoryFile)
        {
            nameTextBox.Text = item.Name;
        }
    }

    private void GoToParentFolderToolStripButton_Click(object sender, EventArgs e)
    {
        GoUp();
    }

    /// <summary>
    /// Goes through the CurrentPath setter so the path box follows; at a null path nothing happens.
    /// </summary>
    private void GoUp()
    {
        if (CurrentPath is not null)
        {
            CurrentPath = currentPath!.GetParentFolder(repositoryBrowser);
            BindData();
        }
    }

    private void RefreshToolStripButton_Click(object sender, EventArgs e)
    {
        BindData();
    }

    private void CreateFolderToolStripButton_Click(object sender, EventArgs e)
    {
        var newFolderName = InputForm.ShowLocalizedInputBox(this, "NewFolder", "NewFolderName");
        // A null result from the input box means the user cancelled and nothing is created.
        if (newFolderName is not null)
        {
            repositoryBrowser.CreateFolder(currentPath!, newFolderName);
            BindData();
        }
    }

    /// <summary>
    /// Files and folders ask with different message keys; items that are neither are not deleted.
    /// </summary>
    private void DeleteToolStripButton_Click(object sender, EventArgs e)
    {
        var item = GetSelectedItem();
        if (item is not null)
        {
            if (item is IRepositoryFile)
            {
                var r = Localizer.Instance.ShowLocalizedMessageBox("DeleteFile", item.Name!,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (r == DialogResult.Yes)
                {
                    repositoryBrowser.Delete(item);
                    BindData();
                }
            }
            else if (item is IRepositoryFolder)
            {
                var r = Localizer.Instance.ShowLocalizedMessageBox("DeleteFolder", item.Name!,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (r == DialogResult.Yes)
                {
                    repositoryBrowser.Delete(item);
                    BindData();
                }
            }
        }
    }

    private void PathTextBox_KeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Renames the item of the current row; a null edited value becomes an empty string, and the
    /// rebind shows the name as the browser stored it.
    /// </summary>
    private void RepositoryGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
        var item = GetSelectedItem();
        if (item is not null)
        {
            repositoryBrowser.Rename(item, e.NewValue?.ToString() ?? "");
            BindData();
        }
    }

    /// <summary>
    /// Writes the stream into the current folder under the name built by SelectedFileName.
    /// </summary>
    public void Save(FileStream stream)
    {
        repositoryBrowser.Save(currentPath!, SelectedFileName!, stream);
    }

    /// <summary>
    /// The returned stream is not disposed here, so the caller owns it; with no current row,
    /// reading Path throws a NullReferenceException.
    /// </summary>
    public Stream LoadFile()
    {
        var selectedFile = GetSelectedItem()!;
        return repositoryBrowser.Load(selectedFile.Path!);
    }

    /// <summary>
    /// Buffers the whole file in memory before returning its bytes.
    /// </summary>
    public byte[] LoadFileBytes()
    {
        var selectedFile = GetSelectedItem()!;
        using var stream = repositoryBrowser.Load(selectedFile.Path!);
        using var ms = new MemoryStream();
        stream.CopyTo(ms);
        return ms.ToArray();
    }

    /// <summary>
    /// FileMode.Create replaces any existing file at fileName.
    /// </summary>
    public void LoadFileTo(string fileName)
    {
        var selectedFile = GetSelectedItem()!;
        using var stream = repositoryBrowser.Load(selectedFile.Path!);
        using var fileStream = new FileStream(fileName, FileMode.Create);
        stream.CopyTo(fileStream);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The chosen pattern is kept for later rebinds, such as refresh or folder changes, and applied
    /// at once.
    /// </summary>
    private void FileFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        _selectedFilter = (fileFormatComboBox.SelectedItem as FileFilterItem)!.Filter;
        BindData();
    }

    /// <summary>
    /// The browser is disposed whatever the disposing flag is, and the field is nulled so a second
    /// call skips it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        if (repositoryBrowser is not null)
        {
            repositoryBrowser.Dispose();
            repositoryBrowser = null!;
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        repositoryGrid = new FastGrid();
        okButton = new Button();
        cancelButton = new Button();
        filenameLabel = new Label();
        fileFormatLabel = new Label();
        nameTextBox = new ThemedTextBox();
        fileFormatComboBox = new ThemedComboBox();
        pathTextBox = new ThemedTextBox();
        toolStrip = new ToolStrip();
        goToParentFolderToolStripButton = new ToolStripButton();
        refreshToolStripButton = new ToolStripButton();
        toolStripSeparator1 = new ToolStripSeparator();
        createFolderToolStripButton = new ToolStripButton();
        deleteToolStripButton = new ToolStripButton();
        pathLabel = new Label();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // repositoryGrid
        // 
        repositoryGrid.AllowAddNewRow = false;
        repositoryGrid.AllowColumnDrag = false;
        repositoryGrid.AllowDeleteRow = false;
        repositoryGrid.AllowEditing = true;
        repositoryGrid.AllowMultiSelect = false;
        repositoryGrid.AllowRowDrag = false;
        repositoryGrid.AllowRowResizing = false;
        repositoryGrid.AllowSort = true;
        repositoryGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        repositoryGrid.BackColor = SystemColors.Window;
        repositoryGrid.ColumnAutoSize = false;
        repositoryGrid.DefaultRowHeight = 25;
        repositoryGrid.EditStyle = EditStyle.Double;
        repositoryGrid.ExtendLastColumn = false;
        repositoryGrid.FixedCellEditStyle = EditStyle.None;
        repositoryGrid.FixedColumns = 1;
        repositoryGrid.FixedRows = 1;
        repositoryGrid.Location = new Point(12, 38);
        repositoryGrid.Name = "repositoryGrid";
        repositoryGrid.OffsetOnlyTreeColumn = false;
        repositoryGrid.ShowColumnLines = true;
        repositoryGrid.ShowRowLines = true;
        repositoryGrid.Size = new Size(549, 208);
        repositoryGrid.TabIndex = 0;
        repositoryGrid.VerticalTextInColumns = false;
        repositoryGrid.CurrentRowChanged += RepositoryGrid_CurrentRowChanged;
        repositoryGrid.CellEdited += RepositoryGrid_CellEdited;
        repositoryGrid.DoubleClick += RepositoryGrid_DoubleClick;
        // 
        // okButton
        // 
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(404, 316);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 5;
        okButton.Text = "%%Buttons.Ok";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += OkButton_Click;
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(486, 315);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 6;
        cancelButton.Text = "%%Buttons.Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += CancelButton_Click;
        // 
        // filenameLabel
        // 
        filenameLabel.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        filenameLabel.AutoSize = true;
        filenameLabel.Location = new Point(12, 255);
        filenameLabel.Name = "filenameLabel";
        filenameLabel.Size = new Size(63, 13);
        filenameLabel.TabIndex = 1;
        filenameLabel.Text = "##Filename";
        // 
        // fileFormatLabel
        // 
        fileFormatLabel.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        fileFormatLabel.AutoSize = true;
        fileFormatLabel.Location = new Point(12, 281);
        fileFormatLabel.Name = "fileFormatLabel";
        fileFormatLabel.Size = new Size(69, 13);
        fileFormatLabel.TabIndex = 3;
        fileFormatLabel.Text = "##FileFormat";
        // 
        // nameTextBox
        // 
        nameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
        nameTextBox.Location = new Point(99, 252);
        nameTextBox.Name = "nameTextBox";
        nameTextBox.Size = new Size(462, 20);
        nameTextBox.TabIndex = 2;
        // 
        // fileFormatComboBox
        // 
        fileFormatComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
        fileFormatComboBox.DropDownKind = ComboBoxKind.DropDownList;
        fileFormatComboBox.Location = new Point(99, 278);
        fileFormatComboBox.Name = "fileFormatComboBox";
        fileFormatComboBox.Size = new Size(462, 21);
        fileFormatComboBox.TabIndex = 4;
        fileFormatComboBox.SelectedIndexChanged += FileFormatComboBox_SelectedIndexChanged;
        // 
        // pathTextBox
        // 
        pathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pathTextBox.Location = new Point(78, 12);
        pathTextBox.Name = "pathTextBox";
        pathTextBox.Size = new Size(378, 20);
        pathTextBox.TabIndex = 8;
        pathTextBox.KeyDown += PathTextBox_KeyDown;
        // 
        // toolStrip
        // 
        toolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        toolStrip.Dock = DockStyle.None;
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.Items.AddRange(new ToolStripItem[]
        {
            goToParentFolderToolStripButton, refreshToolStripButton, toolStripSeparator1, createFolderToolStripButton,
            deleteToolStripButton
        });
        toolStrip.Location = new Point(459, 7);
        toolStrip.Name = "toolStrip";
        toolStrip.Size = new Size(101, 25);
        toolStrip.TabIndex = 10;
        toolStrip.Text = "toolStrip";
        // 
        // goToParentFolderToolStripButton
        // 
        goToParentFolderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        goToParentFolderToolStripButton.Image = Properties.Resources.Up;
        goToParentFolderToolStripButton.ImageTransparentColor = Color.Magenta;
        goToParentFolderToolStripButton.Name = "goToParentFolderToolStripButton";
        goToParentFolderToolStripButton.Size = new Size(23, 22);
        goToParentFolderToolStripButton.Text = "##GoToParentFolder";
        goToParentFolderToolStripButton.Click += GoToParentFolderToolStripButton_Click;
        // 
        // refreshToolStripButton
        // 
        refreshToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        refreshToolStripButton.Image = Properties.Resources.Refresh;
        refreshToolStripButton.ImageTransparentColor = Color.Magenta;
        refreshToolStripButton.Name = "refreshToolStripButton";
        refreshToolStripButton.Size = new Size(23, 22);
        refreshToolStripButton.Text = "##Refresh";
        refreshToolStripButton.Click += RefreshToolStripButton_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new Size(6, 25);
        // 
        // createFolderToolStripButton
        // 
        createFolderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        createFolderToolStripButton.Image = Properties.Resources.Folder;
        createFolderToolStripButton.ImageTransparentColor = Color.Magenta;
        createFolderToolStripButton.Name = "createFolderToolStripButton";
        createFolderToolStripButton.Size = new Size(23, 22);
        createFolderToolStripButton.Text = "##CreateFolder";
        createFolderToolStripButton.Click += CreateFolderToolStripButton_Click;
        // 
        // deleteToolStripButton
        // 
        deleteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        deleteToolStripButton.Image = Properties.Resources.Delete;
        deleteToolStripButton.ImageTransparentColor = Color.Magenta;
        deleteToolStripButton.Name = "deleteToolStripButton";
        deleteToolStripButton.Size = new Size(23, 22);
        deleteToolStripButton.Text = "##Delete";
        deleteToolStripButton.Click += DeleteToolStripButton_Click;
        // 
        // pathLabel
        // 
        pathLabel.AutoSize = true;
        pathLabel.Location = new Point(12, 15);
        pathLabel.Name = "pathLabel";
        pathLabel.Size = new Size(43, 13);
        pathLabel.TabIndex = 7;
        pathLabel.Text = "##Path";
        // 
        // RepositoryBrowserForm
        // 
        AcceptButton = okButton;
        AutoScaleMode = AutoScaleMode.None;
        CancelButton = cancelButton;
        ClientSize = new Size(573, 350);
        Controls.Add(pathLabel);
        Controls.Add(toolStrip);
        Controls.Add(pathTextBox);
        Controls.Add(fileFormatComboBox);
        Controls.Add(nameTextBox);
        Controls.Add(fileFormatLabel);
        Controls.Add(filenameLabel);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        Controls.Add(repositoryGrid);
        Location = new Point(0, 0);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "RepositoryBrowserForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "RepositoryBrowserForm";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
