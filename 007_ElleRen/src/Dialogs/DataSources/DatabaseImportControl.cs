/*
 * A WinForms control where the user sets a database connection, then picks either a table from a
 * list or a custom query, and sees a grid preview of the resulting rows. Confirming a connection,
 * selecting a table, switching the radio buttons and typing in the focused query editor all go
 * through OnDataSourceChanged, which rebuilds the preview before raising DataSourceChanged. The
 * host pre-fills the selection with SetDataSource and reads it back as a command from
 * GetUpdateDataSourceCommand. Work that touches the connection is skipped while the control is
 * hidden, so OnLoad calls UpdatePreview.
 */
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Dialogs.Importing.Databases;
using ElleRen.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DataSources {
    public class DatabaseImportControl : UserControl, IDataSourceControl, ILocalizable {
        private FastGrid dataGrid;
        private SplitContainer splitContainer;
        private EnhancedListBox tableListBox;
        private Label tablesLabel;
        private Label dataPreviewLabel;
        private ConnectionControl connectionControl;
        private RadioButton customQueryRadioButton;
        private RadioButton tableRadioButton;
        private CodeEditor queryCodeEditor;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionString ConnectionString { get; set; }

        public string LocalizedFormName {
            get {
                return "DatabaseImportControl";
            }
        }

        public event EventHandler DataSourceChanged;
        /// <summary>
        /// The preview is refreshed before subscribers are notified, so handlers see a grid that
        /// already matches the current selection.
        /// </summary>
        protected virtual void OnDataSourceChanged(EventArgs e) {
            UpdateDataPreview();
            DataSourceChanged?.Invoke(this, e);
        }

        private IContainer components = null;

        public DatabaseImportControl() {
            InitializeComponent();
            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            UpdatePreview();
        }

        /// <summary>
        /// Pushes the stored ConnectionString into the connection control and reloads the table
        /// list, but leaves the preview grid as it is.
        /// </summary>
        public void UpdatePreview() {
            if (!Visible)
                return;

            connectionControl.ConnectionString = ConnectionString;
            BindTables();
        }

        /// <summary>
        /// When GetTables returns null, the current list is left untouched. Otherwise the list is
        /// cleared and refilled, and each item keeps its TableReference in Tag so that selection
        /// handlers can get it back.
        /// </summary>
        private void BindTables() {
            var tables = connectionControl.GetTables(true);

            if (tables != null) {
                tableListBox.BeginUpdate();
                tableListBox.Clear();

                foreach (var table in tables) {
                    tableListBox.AddItem(new EnhancedListItem(table.Name) { Tag = table }, false);
                }

                tableListBox.EndUpdate();
            }
        }

        /// <summary>
        /// The property is synced from the connection control before notifying, and the table list
        /// is rebuilt only after the preview refresh.
        /// </summary>
        private void ConnectionControl_ConnectionStringConfirmed(object sender, EventArgs e) {
            ConnectionString = connectionControl.ConnectionString;
            OnDataSourceChanged(EventArgs.Empty);
            BindTables();
        }

        private void TableListBox_ItemSelected(object sender, EventArgs e) {
            // If table mode was not already selected, checking the radio button raises
            // CheckedChanged, which causes one extra data-source change notification.
            tableRadioButton.Checked = true;

            var table = tableListBox.SelectedListItem?.Tag as TableReference;
            if (table != null) {
                // This binds up to 100 rows read directly from the table. OnDataSourceChanged then
                // rebuilds the grid again through UpdateDataPreview.
                BindTableRows(LoadDataFrom(table, 100));
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The first inner list is the header row and the rest are data rows. The grid always
        /// starts with an empty, 20-pixel fixed column and one fixed row. For example,
        /// [["Id","Name"],["1","A"]] gives the columns "", Id and Name, plus one data row. An empty
        /// list leaves only the fixed column and row.
        /// </summary>
        private void BindTableRows(List<List<String>> rows) {
            dataGrid.BeginUpdate();
            dataGrid.Clear();

            dataGrid.AddColumn("", "", true).BasicWidth = 20;
            dataGrid.AddRow(false);

            dataGrid.FixedRows = 1;
            dataGrid.FixedColumns = 1;

            if (rows.Count > 0) {
                foreach (var header in rows[0]) {
                    dataGrid.AddColumn(header, header, true);
                }

                foreach (var row in rows.Skip(1)) {
                    dataGrid.AddRowWithNonFixedColumns(row.ToArray());
                }
            }

            dataGrid.EndUpdate();
        }

        /// <summary>
        /// The rows are copied into a new list so that callers get a mutable List. What a limit of
        /// 0 means is decided by GetDataFromTable.
        /// </summary>
        private List<List<String>> LoadDataFrom(TableReference tableReference, int limit = 0) {
            var rows = new List<List<String>>();
            rows.AddRange(tableReference.GetDataFromTable(limit));
            return rows;
        }

        /// <summary>
        /// Returns null for any data source that is not a DatabaseDataSource. Exactly one of query
        /// and table is passed. In table mode, the table name is null when nothing is selected.
        /// </summary>
        public GarreTix.Common.Commands.Command GetUpdateDataSourceCommand(DataSource dataSource) {
            if (dataSource is DatabaseDataSource ds) {
                if (customQueryRadioButton.Checked) {
                    var cmd = new UpdateDatabaseDataSourceCommand(ds, connectionControl.ConnectionString, queryCodeEditor.Text, null);
                    return cmd;
                }
                else {
                    var cmd = new UpdateDatabaseDataSourceCommand(ds, connectionControl.ConnectionString, null, (tableListBox.SelectedValue as TableReference)?.GetSafeName());
                    return cmd;
                }
            }
            return null;
        }

        private void CustomQueryRadioButton_CheckedChanged(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        private void TableRadioButton_CheckedChanged(object sender, EventArgs e) {
            OnDataSourceChanged(EventArgs.Empty);
        }

        private void QueryCodeEditor_TextChanged(object sender, EventArgs e) {
            // The Focused check means that text set in code, as in SetDataSource, neither switches
            // to query mode nor raises a change.
            if (queryCodeEditor.Focused) {
                customQueryRadioButton.Checked = true;
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        public SpecializedLocalizer ApplyLocalization() {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Builds a temporary DatabaseDataSource from the current UI state, reads items through
        /// GetItems(0, 50), and puts the column names in front as the header row that BindTableRows
        /// expects.
        /// </summary>
        private void UpdateDataPreview() {
            if(!Visible)
                return;

            DatabaseDataSource ds = new DatabaseDataSource(null);
            ds.ConnectionString = connectionControl.ConnectionString;

            if (customQueryRadioButton.Checked) {
                ds.Query = queryCodeEditor.Text;
            }
            else {
                ds.Table = (tableListBox.SelectedValue as TableReference)?.GetSafeName();
            }

            var dataTable = ds.GetItems(0, 50)
                .Select(x => x.Data.ToList())
                .ToList();
            dataTable.Insert(0, ds.GetColumns());

            BindTableRows(dataTable);
        }

        /// <summary>
        /// Tables are rebound before the table is selected, so the list holds items when
        /// SelectedValue is set. A non-empty query takes precedence over the table.
        /// </summary>
        public void SetDataSource(DatabaseDataSource dataSource) {
            ConnectionString = dataSource.ConnectionString;
            connectionControl.ConnectionString = ConnectionString;
            BindTables();

            if (!string.IsNullOrEmpty(dataSource.Query))
                queryCodeEditor.Text = dataSource.Query;
            else
                tableListBox.SelectedValue = dataSource.Table;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            dataGrid = new FastGrid();
            splitContainer = new SplitContainer();
            tableListBox = new EnhancedListBox();
            tablesLabel = new Label();
            dataPreviewLabel = new Label();
            connectionControl = new ConnectionControl();
            customQueryRadioButton = new RadioButton();
            tableRadioButton = new RadioButton();
            queryCodeEditor = new CodeEditor();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();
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
            dataGrid.ArrowColor = SystemColors.WindowText;
            dataGrid.AutoScrollAreaSize = 20;
            dataGrid.BackColor = SystemColors.Window;
            dataGrid.BorderColor = SystemColors.ControlDark;
            dataGrid.CheckOnlyOnExactClick = false;
            dataGrid.ColumnAutoSize = false;
            dataGrid.ColumnLineColor = SystemColors.WindowText;
            dataGrid.DefaultRowHeight = 25;
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.EditStyle = EditStyle.Default;
            dataGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
            dataGrid.ExtendLastColumn = false;
            dataGrid.FixedBackColor1 = SystemColors.ButtonFace;
            dataGrid.FixedBackColor2 = SystemColors.ButtonFace;
            dataGrid.FixedCellEditStyle = EditStyle.None;
            dataGrid.FixedColumnLineColor = SystemColors.WindowText;
            dataGrid.FixedColumns = 1;
            dataGrid.FixedForeColor = SystemColors.ControlText;
            dataGrid.FixedRows = 1;
            dataGrid.ForeColor = SystemColors.WindowText;
            dataGrid.IconColor = SystemColors.WindowText;
            dataGrid.Location = new Point(0, 27);
            dataGrid.Name = "dataGrid";
            dataGrid.NodeButtonBackgroundColor = Color.White;
            dataGrid.NodeButtonBorderColor = Color.Gray;
            dataGrid.OffsetOnlyTreeColumn = false;
            dataGrid.SelectedArrowColor = Color.Black;
            dataGrid.ShowColumnLines = true;
            dataGrid.ShowRowLines = true;
            dataGrid.Size = new Size(351, 246);
            dataGrid.SymbolColor = Color.Black;
            dataGrid.TabIndex = 1;
            dataGrid.VerticalTextInColumns = false;
            // 
            // splitContainer
            // 
            splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer.Location = new Point(32, 208);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(tableListBox);
            splitContainer.Panel1.Controls.Add(tablesLabel);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(dataGrid);
            splitContainer.Panel2.Controls.Add(dataPreviewLabel);
            splitContainer.Size = new Size(532, 273);
            splitContainer.SplitterDistance = 177;
            splitContainer.TabIndex = 4;
            // 
            // tableListBox
            // 
            tableListBox.AllowDrop = true;
            tableListBox.AllowItemMoving = false;
            tableListBox.AutoHideScrollbar = false;
            tableListBox.BackColor = SystemColors.Window;
            tableListBox.BasicGroupHeaderHeight = 18;
            tableListBox.BasicItemHeight = 25;
            tableListBox.CheckOnClick = false;
            tableListBox.CustomItemDrawing = false;
            tableListBox.DisplayMember = null;
            tableListBox.Dock = DockStyle.Fill;
            tableListBox.ForeColor = SystemColors.WindowText;
            tableListBox.GroupFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            tableListBox.ItemPadding = new Padding(0);
            tableListBox.LineBackgroundAlternating = true;
            tableListBox.ListBoxType = null;
            tableListBox.Location = new Point(0, 27);
            tableListBox.Name = "tableListBox";
            tableListBox.ScrollY = 0;
            tableListBox.SelectedIndex = -1;
            tableListBox.SelectedValue = null;
            tableListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            tableListBox.ShowCheckBoxes = false;
            tableListBox.ShowEmptyGroups = true;
            tableListBox.Size = new Size(177, 246);
            tableListBox.TabIndex = 1;
            tableListBox.UseDefaultTheme = true;
            tableListBox.UseDifferentStyleForUnfocusedSelection = true;
            tableListBox.ValueMember = null;
            tableListBox.ItemSelected += new EventHandler(TableListBox_ItemSelected);
            // 
            // tablesLabel
            // 
            tablesLabel.AutoSize = true;
            tablesLabel.Dock = DockStyle.Top;
            tablesLabel.Location = new Point(0, 0);
            tablesLabel.Name = "tablesLabel";
            tablesLabel.Padding = new Padding(6);
            tablesLabel.Size = new Size(65, 27);
            tablesLabel.TabIndex = 0;
            tablesLabel.Text = "##Tables";
            // 
            // dataPreviewLabel
            // 
            dataPreviewLabel.AutoSize = true;
            dataPreviewLabel.Dock = DockStyle.Top;
            dataPreviewLabel.Location = new Point(0, 0);
            dataPreviewLabel.Name = "dataPreviewLabel";
            dataPreviewLabel.Padding = new Padding(6);
            dataPreviewLabel.Size = new Size(98, 27);
            dataPreviewLabel.TabIndex = 0;
            dataPreviewLabel.Text = "##DataPreview";
            // 
            // connectionControl
            // 
            connectionControl.Dock = DockStyle.Top;
            connectionControl.Location = new Point(4, 4);
            connectionControl.Name = "connectionControl";
            connectionControl.Size = new Size(560, 64);
            connectionControl.TabIndex = 0;
            connectionControl.ConnectionStringConfirmed += new EventHandler(ConnectionControl_ConnectionStringConfirmed);
            // 
            // customQueryRadioButton
            // 
            customQueryRadioButton.AutoSize = true;
            customQueryRadioButton.Location = new Point(4, 74);
            customQueryRadioButton.Name = "customQueryRadioButton";
            customQueryRadioButton.Size = new Size(113, 19);
            customQueryRadioButton.TabIndex = 1;
            customQueryRadioButton.Text = "##CustomQuery";
            customQueryRadioButton.UseVisualStyleBackColor = true;
            customQueryRadioButton.CheckedChanged += new EventHandler(CustomQueryRadioButton_CheckedChanged);
            // 
            // tableRadioButton
            // 
            tableRadioButton.AutoSize = true;
            tableRadioButton.Checked = true;
            tableRadioButton.Location = new Point(7, 183);
            tableRadioButton.Name = "tableRadioButton";
            tableRadioButton.Size = new Size(66, 19);
            tableRadioButton.TabIndex = 3;
            tableRadioButton.TabStop = true;
            tableRadioButton.Text = "##Table";
            tableRadioButton.UseVisualStyleBackColor = true;
            tableRadioButton.CheckedChanged += new EventHandler(TableRadioButton_CheckedChanged);
            // 
            // queryCodeEditor
            // 
            queryCodeEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            queryCodeEditor.BackColor = SystemColors.Window;
            queryCodeEditor.BorderStyle = BorderStyle.FixedSingle;
            queryCodeEditor.DisplayLineNumbers = false;
            queryCodeEditor.DistinguishEvenLines = false;
            queryCodeEditor.EmptyContentPlaceholderText = null;
            queryCodeEditor.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            queryCodeEditor.ForeColor = SystemColors.WindowText;
            queryCodeEditor.IsReadOnly = false;
            queryCodeEditor.LineNumberColumnSize = 6;
            queryCodeEditor.Location = new Point(32, 99);
            queryCodeEditor.Margin = new Padding(4, 3, 4, 3);
            queryCodeEditor.Name = "queryCodeEditor";
            queryCodeEditor.PreserveOffset = false;
            queryCodeEditor.SearchMatchCase = false;
            queryCodeEditor.SearchMatchWholeWord = false;
            queryCodeEditor.Size = new Size(532, 75);
            queryCodeEditor.SpacesPerTab = 4;
            queryCodeEditor.TabIndex = 2;
            queryCodeEditor.WasChanged = false;
            queryCodeEditor.TextChanged += new CodeEditor.TextChangedEventHandler(QueryCodeEditor_TextChanged);
            // 
            // DatabaseImportControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer);
            Controls.Add(queryCodeEditor);
            Controls.Add(tableRadioButton);
            Controls.Add(customQueryRadioButton);
            Controls.Add(connectionControl);
            Name = "DatabaseImportControl";
            Padding = new Padding(4);
            Size = new Size(568, 488);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel1.PerformLayout();
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
