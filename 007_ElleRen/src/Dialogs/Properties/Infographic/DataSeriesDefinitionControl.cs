/*
 * Edits the data series of a data-summary diagram element in two linked grids: the left grid lists
 * series and the right grid lists the key/value items of whichever series is current. Loading
 * wraps the element's data in a DataSummary working copy, rebuilds both grids and opens the first
 * series. Every grid row carries its model object in Tag, and each toolbar, edit, new-row and
 * paste handler uses that Tag to mirror the grid change onto the DataSummary. Saving hands that
 * DataSummary to an UpdateDataSummaryCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Commands.Data;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Infographic {
    public partial class DataSeriesDefinitionControl : PropertiesEditorPage, GarreTix.Localization.ILocalizable {
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar dataSeriesToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item addDataSeriesButton;
        private GarreTix.Controls.BetterToolbars.Model.Item removeDataSeriesButton;
        private GarreTix.Controls.BetterToolbars.Model.Item clearAllDataSeriesButton;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar dataToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item addDataButton;
        private GarreTix.Controls.BetterToolbars.Model.Item removeDataButton;
        private GarreTix.Controls.BetterToolbars.Model.Item clearAllDataButton;
        /// <summary>
        /// Element loaded by LoadElement; the same element is cast again in GetSaveCommand.
        /// </summary>
        private IDataSummaryElement dataSummaryElement;
        /// <summary>
        /// Working copy built from the element's data; all toolbar and grid handlers change this
        /// object, and GetSaveCommand passes it to the update command.
        /// </summary>
        private DataSummary dataSummary;
        /// <summary>
        /// Series whose items fill dataGrid; null until a series is opened, and the item handlers
        /// add to or remove from it.
        /// </summary>
        private DataSummarySeries currentDataSeries;
        /// <summary>
        /// Kept so CellEdited handlers can compare e.ColumnIndex against the column's Index.
        /// </summary>
        private GridColumn seriesColumn;
        private GridColumn keyColumn;
        private GridColumn valueColumn;
        /// <summary>
        /// Set by ApplyLocalization in the constructor and handed to both grids when their columns
        /// are built.
        /// </summary>
        private GarreTix.Localization.SpecializedLocalizer localizer;
        public string LocalizedFormName {
            get {
                return "DataSeriesDefinition";
            }
        }
        /// <summary>
        /// The call order matters: the designer controls must exist before localization, and the
        /// grids read the localizer field set by ApplyLocalization, so Initialize must follow it.
        /// </summary>
        public DataSeriesDefinitionControl(ItemPropertiesForm propertiesForm, ElleRen.Core.Projecting.Project project)
            : base((IPropertiesDialog)propertiesForm, project) {
            InitializeComponent();
            localizer = ApplyLocalization();
            Initialize();
            InitializeToolbar();
        }

        private void InitializeToolbar() {
            // This local localizer comes from GetLocalizer, not the GetControlLocalizer call that
            // fills the field, and is given only to the two toolbars.
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetLocalizer((GarreTix.Localization.ILocalizable)this);
            // Initialize the data series toolbar inside the data series GroupBox.
            dataSeriesToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            dataSeriesToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            dataSeriesToolbar.Localizer = localizer;
            dataSeriesToolbar.AutoHeight = true;
            dataSeriesToolbar.Dock = DockStyle.Top;
            dataSeriesToolbar.Visible = true;
            // The toolbar is added after the grid already docked Fill, so it takes the top strip
            // of the group box.
            this.dataSeriesGroupBox.Controls.Add(dataSeriesToolbar);
            this.addDataSeriesButton = dataSeriesToolbar.AddButton("AddDataSeries", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Add1), AddDataSerieButton_Click, false);
            this.removeDataSeriesButton = dataSeriesToolbar.AddButton("RemoveDataSeries", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Delete1), RemoveDataSerieButton_Click, false);
            this.clearAllDataSeriesButton = dataSeriesToolbar.AddButton("ClearAllDataSeries", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ClearAll), ClearAllDataSeriesButton_Click, false);

            // Initialize the data toolbar inside the data GroupBox.
            dataToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            dataToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            dataToolbar.Localizer = localizer;
            dataToolbar.AutoHeight = true;
            dataToolbar.Dock = DockStyle.Top;
            dataToolbar.Visible = true;
            this.dataGroupBox.Controls.Add(dataToolbar);
            this.addDataButton = dataToolbar.AddButton("AddData", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Add1), AddDataButton_Click, false);
            this.removeDataButton = dataToolbar.AddButton("RemoveData", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Delete1), RemoveDataButton_Click, false);
            this.clearAllDataButton = dataToolbar.AddButton("ClearAllData", ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ClearAll), ClearAllDataButton_Click, false);
        }

        public GarreTix.Localization.SpecializedLocalizer ApplyLocalization() {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer((GarreTix.Localization.ILocalizable)this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
        /// <summary>
        /// Diagram elements are handled through their ModelElement, so both overloads end in the
        /// same binding path.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement element) {
            return LoadElement(element.ModelElement);
        }
        protected override bool LoadElement(IModelElement element) {
            this.dataSummaryElement = (IDataSummaryElement)element;
            // Each load builds a new DataSummary from the element's current Data, dropping any
            // earlier unsaved edits.
            this.dataSummary = new DataSummary(this.Project, dataSummaryElement.Data, true);
            BindData();
            return true;
        }
        public override Command GetSaveCommand(ref IConcreteDiagramElement element) {
            // Saving happens only through the model-element overload.
            return null;
        }
        public override Command GetSaveCommand(ref IModelElement element) {
            IDataSummaryElement element2 = (IDataSummaryElement)element;
            List<Command> commands = new List<Command>();
            commands.Add(new UpdateDataSummaryCommand(element2, dataSummary));
            // The single update command is wrapped in a CombinedCommand named "UpdateDataSummary".
            return new CombinedCommand("UpdateDataSummary", commands);
        }
        private void Initialize() {
            InitializeDataSeriesGrid();
            InitializeDataItemsGrid();

        }
        /// <summary>
        /// Initialize clears both grids and rebuilds their columns before rows are added, so
        /// reloading does not stack duplicate rows or columns.
        /// </summary>
        private void BindData() {
            Initialize();
            BindDataSeries();
            // With no series, OpenDataSeries is not called and the cleared data grid stays empty.
            if (this.dataSummary.Series.Count > 0)
                OpenDataSeries(this.dataSummary.Series.FirstOrDefault());
        }
        private void InitializeDataSeriesGrid() {
            this.dataSeriesGrid.Localizer = localizer;
            dataSeriesGrid.BeginUpdate();
            dataSeriesGrid.ExtendLastColumn = true;
            dataSeriesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Single;
            this.dataSeriesGrid.Clear();
            // This first row matches FixedRows = 1 and serves as the header; later clears use
            // ClearNonFixedRows to keep it.
            this.dataSeriesGrid.AddRow(false);
            // Narrow unlabeled column matching FixedColumns = 1; rows fill it with null.
            this.dataSeriesGrid.AddColumn("", "", 20);
            seriesColumn = dataSeriesGrid.AddEditableColumn("Series", "Series", 100);
            dataSeriesGrid.EndUpdate();
        }
        private void InitializeDataItemsGrid() {

            this.dataGrid.Localizer = localizer;
            dataGrid.BeginUpdate();
            dataGrid.ExtendLastColumn = true;
            dataGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Single;
            this.dataGrid.Clear();
            this.dataGrid.AddRow(false);
            this.dataGrid.AddColumn("", "", 20);
            // Data grid columns run fixed, Key, Value, so any edited column right of Key is
            // treated as the value.
            keyColumn = dataGrid.AddEditableColumn("Key", "Key", 200);
            valueColumn = dataGrid.AddEditableColumn("Value", "Value", 100);
            dataGrid.EndUpdate();
        }
        private void BindDataSeries() {
            this.dataSeriesGrid.BeginUpdate();
            foreach (DataSummarySeries series in dataSummary.Series) {
                GridRow row = dataSeriesGrid.AddRow(null, series.Name);
                // The Tag links the row to its series; all handlers find the model object this
                // way.
                row.Tag = series;
            }
            dataSeriesGrid.EndUpdate();
        }
        private void BindDataItems() {
            dataGrid.BeginUpdate();
            // Only item rows are removed, so switching series keeps the header row.
            dataGrid.ClearNonFixedRows();
            foreach (DataSummaryItem item in currentDataSeries.Items) {
                GridRow row = dataGrid.AddRow(null, item.Key, item.Value);
                row.Tag = item;
            }
            dataGrid.EndUpdate();
        }
        private void AddDataSerieButton_Click(object sender, EventArgs e) {
            DataSummarySeries series = new DataSummarySeries();
            // The model gets the series before the row, then OpenDataSeries makes it current so
            // the data grid shows its empty item list.
            dataSummary.AddSeries(series);
            GridRow row = dataSeriesGrid.AddRowAndEdit();
            row.Tag = series;
            OpenDataSeries(series);
        }
        private void RemoveDataSerieButton_Click(object sender, EventArgs e) {
            // Series are removed from the model while SelectedRows is still filled; untagged rows
            // such as the header are skipped.
            foreach (GridRow row in dataSeriesGrid.SelectedRows) {
                DataSummarySeries series = row.Tag as DataSummarySeries;
                if (series != null) {
                    dataSummary.RemoveSeries(series);
                }
            }
            dataSeriesGrid.RemoveSelectedRows();
        }
        private void ClearAllDataSeriesButton_Click(object sender, EventArgs e) {
            // Walks every row, header included, which the Tag check skips.
            foreach (GridRow row in dataSeriesGrid.Data.Rows) {
                DataSummarySeries series = row.Tag as DataSummarySeries;
                if (series != null) {
                    dataSummary.RemoveSeries(series);
                }
            }
            dataSeriesGrid.ClearNonFixedRows();
        }
        private void AddDataButton_Click(object sender, EventArgs e) {
            // Without a current series there is nowhere to put an item, so the click does nothing.
            if (this.currentDataSeries == null)
                return;
            DataSummaryItem item = new DataSummaryItem();
            currentDataSeries.AddItem(item);
            GridRow row = dataGrid.AddRowAndEdit();
            row.Tag = item;
        }
        private void RemoveDataButton_Click(object sender, EventArgs e) {
            foreach (GridRow row in dataGrid.SelectedRows) {
                DataSummaryItem item = row.Tag as DataSummaryItem;
                if (item != null) {
                    currentDataSeries.RemoveItem(item);
                }
            }
            dataGrid.RemoveSelectedRows();
        }
        private void ClearAllDataButton_Click(object sender, EventArgs e) {
            // Removes the tagged items of the current series from the model, then the grid keeps
            // only its header row.
            foreach (GridRow row in dataGrid.Data.Rows) {
                DataSummaryItem item = row.Tag as DataSummaryItem;
                if (item != null) {
                    currentDataSeries.RemoveItem(item);
                }
            }
            dataGrid.ClearNonFixedRows();
        }
        private void DataSeriesGrid_CurrentRowChanged(object sender, EventArgs e) {
            // A null current row or an untagged row is ignored, so the data grid keeps showing the
            // last opened series.
            DataSummarySeries series = dataSeriesGrid.CurrentRow?.Tag as DataSummarySeries;
            if (series != null) {
                OpenDataSeries(series);
            }
        }
        private void OpenDataSeries(DataSummarySeries dataSeries) {
            currentDataSeries = dataSeries;
            BindDataItems();
        }
        private void DataSeriesGrid_CellEdited(object sender, CellEditedEventArgs e) {
            DataSummarySeries series = dataSeriesGrid.Data.Rows[e.RowIndex].Tag as DataSummarySeries;
            if (series != null) {
                // Only edits in the Series column rename the series; a null value becomes an empty
                // name.
                if (this.seriesColumn.Index == e.ColumnIndex) {
                    series.Name = e.NewValue?.ToString() ?? "";
                }
            }
        }
        private void DataGrid_CellEdited(object sender, CellEditedEventArgs e) {
            DataSummaryItem item = dataGrid.Data.Rows[e.RowIndex].Tag as DataSummaryItem;
            if (item != null) {
                if (this.keyColumn.Index == e.ColumnIndex) {
                    item.Key = e.NewValue?.ToString() ?? "";
                }
                else if (e.ColumnIndex > this.keyColumn.Index) {
                    // Text is parsed with decimal.Zero passed as the fallback, so an entry such as
                    // "abc" is meant to store 0.
                    decimal value = Parsers.ParseDecimal(e.NewValue?.ToString() ?? "", decimal.Zero);
                    item.Value = value;
                }
            }
        }
        /// <summary>
        /// Fires for the grid's own new-row entry; the last row is taken as the new one and tagged,
        /// so later edits reach the item.
        /// </summary>
        private void DataGrid_NewRowAdded(object sender, EventArgs e) {
            // With no current series the new row stays untagged, and its later cell edits find no
            // item and change nothing.
            if (currentDataSeries != null) {
                DataSummaryItem item = new DataSummaryItem();
                currentDataSeries.AddItem(item);
                GridRow row = dataGrid.Data.Rows.LastOrDefault();
                row.Tag = item;
            }
        }
        private void DataSeriesGrid_NewRowAdded(object sender, EventArgs e) {
            DataSummarySeries series = new DataSummarySeries();
            dataSummary.AddSeries(series);
            // Same pattern as the data grid: the grid's new row is assumed last, gets a fresh
            // series and becomes the open series.
            GridRow row = dataSeriesGrid.Data.Rows.LastOrDefault();
            row.Tag = series;
            OpenDataSeries(series);
        }

        /// <summary>
        /// Handles rows pasted into the data grid: each untagged row gets a new item in the current
        /// series built from its Key and Value cells.
        /// </summary>
        private void dataGrid_ParsedRowsAdded(object sender, GarreTix.Controls.FastGrid.RowsAddedEventArgs e) {
            foreach (GridRow row in e.Rows) {
                string key = row.GetCell(this.keyColumn).GetValueString();
                string valueString = row.GetCell(this.valueColumn).GetValueString();
                if (row.Tag == null) {
                    DataSummaryItem item = new DataSummaryItem();
                    row.Tag = item;
                    currentDataSeries.AddItem(item);
                    item.Key = key;
                    // Non-numeric characters are stripped from the pasted value before parsing,
                    // and 0 is passed as the fallback.
                    item.Value = Parsers.ParseDecimal(StringUtils.RemoveNonNumericCharacters(valueString), decimal.Zero);
                    // Writes the parsed decimal back so the cell shows the value stored in the
                    // model, not the raw pasted text.
                    row.SetCell(this.valueColumn, item.Value);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base class then
            // disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
