/*
 * Edits a table's row heights in a grid, one grid row per table row, with values shown in a
 * selectable length unit. Assigning Table derives a total height from the table's millimetre size.
 * It then adds a row per table row, using the difference between successive relative bottoms. User
 * edits mark the control as changed, recompute the total from the cell values and raise
 * TableSizeChanged. GetCommand turns the edited values back into cumulative relative bottoms,
 * packed as one combined command. Grid row 0 is the fixed header, so grid row i corresponds to
 * table row i-1 throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Localization;
using ElleRen.Dialogs;
using ElleRen.Properties;

namespace ElleRen.Forms.ProjectDocumenting.Controls;


public partial class TableRowsDefinitionControl : UserControl
{
    private TableObject table;
    /// <summary>
    /// Display unit for the value column; changing it through Unit relabels the unit cells but does
    /// not convert the numbers.
    /// </summary>
    private LengthUnit unit = LengthUnit.Milimeter;
    /// <summary>
    /// Total height in the current unit; the grid values are scaled against it and divided by it
    /// when building commands.
    /// </summary>
    private double tableHeight;

    private GridColumn valueColumn;
    private GridColumn unitColumn;
    /// <summary>
    /// Hidden column that holds each row's relative height fraction as bound from the table.
    /// </summary>
    private GridColumn objectColumn;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TableObject Table
    {
        get { return table; }
        // TableHeight is set before BindData, so its rescaling pass runs over whatever rows the
        // grid already holds. BindData then appends the new table's rows.
        set
        {
            table = value;
            if (table != null)
                TableHeight = LengthUnit.Milimeter.ConvertTo(unit, table.SizeInMM.Height, this.DeviceDpi);
            BindData();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LengthUnit Unit
    {
        get { return unit; }
        set
        {
            unit = value;
            UpdateUnits();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public double TableHeight
    {
        get { return tableHeight; }
        // Setting the property rescales every row so the values sum to the new height;
        // grid_DataChanged writes the field instead, to avoid that pass.
        set
        {
            tableHeight = value;
            UpdateRowSize();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WasChanged { get; private set; }

    public event TableSizeChangedEventHandler TableSizeChanged;
    public delegate void TableSizeChangedEventHandler(object sender, EventArgs e);

    public TableRowsDefinitionControl()
    {
        InitializeComponent();
        InitializeGrid();
    }

    private void InitializeGrid()
    {
        grid.ClearColumns();
        grid.ClearNonFixedRows();

        // The unnamed 20-wide column comes first, ahead of the value, unit and hidden fraction
        // columns.
        grid.AddColumn("", "", 20); // Add empty column as first column.

        valueColumn = new GridColumn(grid.Data, "ValueColumn", Localizer.Instance.GetLocalized("TableForm", "Form", "ValueColumn"));
        valueColumn.BasicWidth = 120;
        valueColumn.IsEditable = true;
        grid.AddColumn(valueColumn);

        unitColumn = new GridColumn(grid.Data, "UnitColumn", Localizer.Instance.GetLocalized("TableForm", "Form", "UnitColumn"));
        unitColumn.BasicWidth = 40;
        unitColumn.IsEditable = false;
        grid.AddColumn(unitColumn);

        objectColumn = new GridColumn(grid.Data, "TabObjectColumn", "TabObject");
        objectColumn.Visible = false;
        grid.AddColumn(objectColumn);
    }

    /// <summary>
    /// RelativeBottom values are cumulative, so each row's share is its bottom minus the previous
    /// one. For example, bottoms 0.25, 0.6 and 1.0 yield shares 0.25, 0.35 and 0.4.
    /// </summary>
    private void BindData()
    {
        if (table == null)
            return;

        double offset = 0;

        foreach (TableRow row in table.Rows)
        {
            AddRowToGrid(row.RelativeBottom - offset);
            offset = row.RelativeBottom;
        }
    }

    private void AddRowToGrid(double row)
    {
        // The share times TableHeight goes through a pixel-to-unit conversion and is rounded to
        // two decimals. The unit and the raw share fill the remaining cells.
        grid.AddRow(new object[] { null, Math.Round(LengthUnit.Pixel.ConvertTo(Unit, (decimal)(row * TableHeight), this.DeviceDpi), 2), Unit, row });
    }

    /// <summary>
    /// When nothing was edited, this returns an empty combined command. Otherwise each value is
    /// divided by TableHeight and summed into a running bottom. For example, with height 100 and
    /// values 25, 35 and 40, the bottoms are 0.25, 0.6 and 1.0, sent for table rows 0, 1 and 2.
    /// Unparsable cells count as 0.
    /// </summary>
    public Command GetCommand()
    {
        List<Command> commands = new List<Command>();

        if (WasChanged)
        {
            double offset = 0;

            // Start from 1 - Skip header row.
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                double value = Parsers.ParseDouble(grid.Data.GetCell(valueColumn, i).GetValueString(), 0) / TableHeight;
                offset += value;
                commands.Add(new SetTableRowSizeCommand(table, i - 1, offset));
            }
        }

        return new CombinedCommand("SetTableRows", commands);
    }

    /// <summary>
    /// Reacts only while the grid is the focused child, so only edits made there mark the control
    /// as changed. Afterwards the total equals the sum of the values, so GetCommand's last bottom
    /// comes out at 1.0.
    /// </summary>
    private void grid_DataChanged(object sender, EventArgs e)
    {
        if (ActiveControl != grid)
            return;

        WasChanged = true;
        tableHeight = GetTableHeight();
        if (Visible)
            OnTableSizeChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Sum of the value cells in the current unit, treating unparsable cells as 0; it is 0 when the
    /// grid has only the header row.
    /// </summary>
    public double GetTableHeight()
    {
        double value = 0;

        // Start from 1 - Skip header row.
        for (int i = 1; i < grid.Data.Rows.Count; i++)
        {
            double cell = Parsers.ParseDouble(grid.Data.GetCell(valueColumn, i).GetValueString(), 0);
            value += cell;
        }

        return value;
    }

    /// <summary>
    /// Each value is scaled by its share of the current total. For example, values 20 and 30 with a
    /// new height of 100 become 40 and 60. When the total is 0 the rows are left unchanged.
    /// </summary>
    private void UpdateRowSize()
    {
        double total = GetTableHeight();

        if (total > 0)
        {
            // Start from 1 - Skip header row.
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                double scale = (Parsers.ParseDouble(grid.Data.GetCell(valueColumn, i).GetValueString(), 0) / total);
                grid.Data.SetCell(valueColumn, i, scale * tableHeight);
            }
        }
    }

    /// <summary>
    /// Only the unit labels change; the numeric values are left as they were.
    /// </summary>
    private void UpdateUnits()
    {
        for (int i = 1; i < grid.Data.Rows.Count; i++)
        {
            grid.Data.SetCell(unitColumn, i, unit);
        }
    }

    protected virtual void OnTableSizeChanged(EventArgs e)
    {
        if (TableSizeChanged != null)
            TableSizeChanged(this, e);
    }
}
