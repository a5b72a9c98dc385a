/*
 * A WinForms user control that edits the settings of a fixed-column-length file data source: the
 * file path, the encoding, the line delimiters, whether leftover text goes to the last column, and
 * a grid of column names and lengths. Each input's change handler calls OnDataSourceChanged, which
 * rebuilds the preview grid from the file and then raises DataSourceChanged. SetDataSource loads
 * an existing data source into the inputs. GetUpdateDataSourceCommand turns the current inputs
 * into an update command. The preview is only built once the constructor has finished and the
 * control is visible.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarreTix.Common.IO;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Dialogs.DataSources
{
    public partial class FixedLengthColumnImportControl : UserControl, IDataSourceControl, ILocalizable
    {
        /// <summary>
        /// Set by InitializeColumnDefinitionGrid. The readers below find these columns by index (1
        /// and 2), because column 0 is the fixed column.
        /// </summary>
        GridColumn nameColumn;
        GridColumn lengthColumn;
        /// <summary>
        /// Kept equal to the text box by FileTextBox_TextChanged. Typing therefore updates it
        /// without a preview, which is refreshed later when focus leaves the box.
        /// </summary>
        string fileName;

        /// <summary>
        /// Hidden from designer serialization. Setting it writes the text box, which fires
        /// TextChanged and assigns the field again, then refreshes the preview.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get => this.fileName;
            set
            {
                this.fileName = value;
                this.fileTextBox.Text = value;
                UpdateDataPreview();
            }
        }

        public string LocalizedFormName => "FixedLengthColumnImportControl";

        public event System.EventHandler? DataSourceChanged;
        protected virtual void OnDataSourceChanged(System.EventArgs e)
        {
            // The preview is rebuilt before listeners run. Because UpdateDataPreview swallows its
            // own exceptions, a file that can't be loaded still lets the event fire.
            UpdateDataPreview();
            DataSourceChanged?.Invoke(this, e);
        }

        /// <summary>
        /// While false, UpdateDataPreview returns at once, so change events raised during
        /// construction don't try to load a file.
        /// </summary>
        private bool initialized = false;

        public FixedLengthColumnImportControl()
        {
            InitializeComponent();
            InitializeComboBoxes();
            ApplyLocalization();

            // Set last, after the combo boxes and the grid are fully set up.
            this.initialized = true;
        }

        private void InitializeComboBoxes()
        {
            CommonHelpers.InitializeEncodingComboBox(this.encodingComboBox);
            CommonHelpers.InitializeLineDelimitersComboBox(this.lineDelimitersComboBox);
            InitializeColumnDefinitionGrid();
        }

        /// <summary>
        /// Column 0 is the narrow fixed row-header column, so Name and Length become columns 1 and
        /// 2, which GetColumnLengths and GetColumnDefinitions read by index.
        /// </summary>
        private void InitializeColumnDefinitionGrid()
        {
            // Replaces the DirectEditing style set by the designer.
            this.columnDefinitionGrid.EditStyle = EditStyle.EnterEditing;
            this.columnDefinitionGrid.FixedRows = 1;
            this.columnDefinitionGrid.FixedColumns = 1;
            this.columnDefinitionGrid.ClearNonFixedRows();
            this.columnDefinitionGrid.Data.Columns[0].BasicWidth = 20;
            this.nameColumn = this.columnDefinitionGrid.AddEditableColumn("Name", "Name", 150);
            this.lengthColumn = this.columnDefinitionGrid.AddEditableColumn("Length", "Length", 80);
        }

        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.fileTextBox.Text = ofd.FileName;
                this.fileName = this.fileTextBox.Text;
            }
            // Runs even when the dialog is cancelled, so the preview and listeners are refreshed
            // with the unchanged path.
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void UpdateDataPreview()
        {
            // Returns early with no file name, so an empty path never reaches the loader.
            if (!this.Visible || !this.initialized || string.IsNullOrEmpty(this.fileName))
                return;

            try
            {
                FixedLengthColumnFileLoader flcfl = new FixedLengthColumnFileLoader(this.FileName, GetSelectedEncoding());
                flcfl.LineDelimiters = GetLineDelimiters();
                flcfl.AppendRestToLastColumn = this.appendRestToLastColumnCheckBox.Checked;
                // The loader's length list is replaced, not appended to, so it matches the grid
                // rows exactly.
                flcfl.ColumnLengths.Clear();
                flcfl.ColumnLengths.AddRange(GetColumnLengths());
                // Only a bounded slice of the file is loaded for the preview, not the whole file.
                List<List<string>> rows = flcfl.Load(0, 50);
                CommonHelpers.BindRows(this.dataGrid, rows);
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Walks the non-fixed rows and reads column 2, passing 0 to Parsers.ParseInt for text that
        /// can't be parsed. For example, the cells "5", "abc" and "" give [5, 0, 0].
        /// </summary>
        private List<int> GetColumnLengths()
        {
            List<int> columnLengths = new List<int>();
            for (int row = this.columnDefinitionGrid.FixedRows; row < this.columnDefinitionGrid.Data.Rows.Count; row++)
            {
                columnLengths.Add(Parsers.ParseInt(this.columnDefinitionGrid.Data.GetCell(2, row).GetValueString(), 0));
            }
            return columnLengths;
        }

        /// <summary>
        /// The same walk as GetColumnLengths, pairing the name in column 1 with the length in
        /// column 2. Row order becomes column order.
        /// </summary>
        private List<ColumnDefinition> GetColumnDefinitions()
        {
            List<ColumnDefinition> columnDefinitions = new List<ColumnDefinition>();
            for (int row = this.columnDefinitionGrid.FixedRows; row < this.columnDefinitionGrid.Data.Rows.Count; row++)
            {
                string name = this.columnDefinitionGrid.Data.GetCell(1, row).GetValueString();
                int length = Parsers.ParseInt(this.columnDefinitionGrid.Data.GetCell(2, row).GetValueString(), 0);
                columnDefinitions.Add(new ColumnDefinition(name, length));
            }
            return columnDefinitions;
        }

        private Encoding? GetSelectedEncoding()
        {
            // Null when nothing is selected or the selected item does not hold an Encoding. That
            // null is passed unchanged to the loader and to the command.
            return (this.encodingComboBox.SelectedItem as ObjectComboItem)?.ObjectItem as Encoding;
        }

        private string[] GetLineDelimiters()
        {
            // The cast to string throws if a selected item's value is not a string.
            return this.lineDelimitersComboBox.SelectedItems.Select(x => (string)x.Value).ToArray();
        }

        private void FileTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.fileName = this.fileTextBox.Text;
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            this.columnDefinitionGrid.AddRowAndEdit();
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void RemoveButton_Click(object sender, System.EventArgs e)
        {
            this.columnDefinitionGrid.RemoveSelectedRows();
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void FileTextBox_Leave(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void EncodingComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void AppendRestToLastColumnCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void LineDelimitersComboBox_SelectedItemsChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void ColumnDefinitionGrid_DataChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        private void PreviewButton_Click(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        public GarreTix.Common.Commands.Command? GetUpdateDataSourceCommand(DataSource dataSource)
        {
            // Only fixed-column-length sources are handled. Any other kind of data source returns
            // null.
            if (dataSource is FixedColumnLengthFileDataSource fixedLenFileDs)
            {
                UpdateFixedColumnLengthDataSourceCommand cmd = new UpdateFixedColumnLengthDataSourceCommand(
                    fixedLenFileDs,
                    FileName,
                    GetSelectedEncoding(),
                    GetLineDelimiters().ToList(),
                    this.appendRestToLastColumnCheckBox.Checked,
                    GetColumnDefinitions());
                return cmd;
            }
            return null;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        private void LineDelimitersComboBox_SelectedItemsChanged_1(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(System.EventArgs.Empty);
        }

        public void SetDataSource(FixedColumnLengthFileDataSource dataSource)
        {
            // Setting FileName refreshes the preview straight away, still using the previous
            // encoding, delimiters and columns. The later assignments may fire their change
            // handlers and refresh it again.
            this.FileName = dataSource.FileName;
            this.encodingComboBox.SetSelectedObjectItemValue(dataSource.Encoding);
            this.appendRestToLastColumnCheckBox.Checked = dataSource.AppendRestToLastColumn;
            // The delimiter selection is cleared first, so only the source's delimiters end up
            // selected.
            this.lineDelimitersComboBox.ClearSelectedItems();
            this.lineDelimitersComboBox.SetSelectedItemsByValues(dataSource.LineDelimiters);
            this.columnDefinitionGrid.ClearNonFixedRows();
            foreach (ColumnDefinition column in dataSource.Columns)
            {
                // The null fills fixed column 0, and the name and length land in columns 1 and 2.
                this.columnDefinitionGrid.AddRow(new object?[] { null, column.Name, column.Length });
            }
        }
    }
}
