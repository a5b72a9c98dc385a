using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.DataSources;

/// <summary>
/// Specifies the common helpers methods.
/// </summary>
public static class CommonHelpers
{
    /// <summary>
    /// Initializes the encoding combo box.
    /// </summary>
    /// <param name="encodingComboBox">The encoding combo box to initialize.</param>
    public static void InitializeEncodingComboBox(ThemedComboBox encodingComboBox)
    {
        encodingComboBox.BeginUpdate();
        encodingComboBox.Clear();

        encodingComboBox.AddItem(new ObjectComboItem("UTF-8", Encoding.UTF8));
        // UTF-8 stays first because SelectedIndex is set to zero below, making it the default
        // choice.
        encodingComboBox.AddItem(new ObjectComboItem("UTF-7", Encoding.UTF7));
        encodingComboBox.AddItem(new ObjectComboItem("UTF-16", Encoding.Unicode));
        encodingComboBox.AddItem(new ObjectComboItem("UTF-32", Encoding.UTF32));
        // The platform list is appended after the four shortcuts, so some encodings appear twice
        // under different names.
        foreach (var encoding in Encoding.GetEncodings())
        {
            encodingComboBox.AddItem(new ObjectComboItem(encoding.DisplayName, encoding));
        }

        encodingComboBox.EndUpdate();
        // Selecting after EndUpdate ensures the selection change is raised against a fully
        // populated list.
        encodingComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Initializes the line delimiters combo box.
    /// </summary>
    /// <param name="lineDelimitersComboBox">The line delimiters combo box to initialize.</param>
    public static void InitializeLineDelimitersComboBox(Controls.MultiValueComboBoxControl.MultiValueComboBox lineDelimitersComboBox)
    {
        lineDelimitersComboBox.AvailableItems.Add(new Controls.MultiValueComboBoxControl.ValueItem("CrLf", "\r\n"));
        lineDelimitersComboBox.AvailableItems.Add(new Controls.MultiValueComboBoxControl.ValueItem("Cr", "\r"));
        lineDelimitersComboBox.AvailableItems.Add(new Controls.MultiValueComboBoxControl.ValueItem("Lf", "\n"));

        // Only CrLf, Cr and Lf are selected by default, so any of the three line endings splits
        // rows.
        lineDelimitersComboBox.ClearSelectedItems();
        lineDelimitersComboBox.AddSelectedItems(lineDelimitersComboBox.AvailableItems);

        // Tab is added after the default selection so it is offered but starts unselected.
        lineDelimitersComboBox.AvailableItems.Add(new Controls.MultiValueComboBoxControl.ValueItem("Tab", "\t"));
    }

    /// <summary>
    /// Binds the rows to the target grid.
    /// </summary>
    /// <param name="targetGrid">The grid where to bind the rows.</param>
    /// <param name="rows">The row list to bind.</param>
    public static void BindRows(FastGrid targetGrid, List<List<string>> rows)
    {
        targetGrid.BeginUpdate();
        targetGrid.Clear();

        // The narrow first column is a fixed header column; data columns come after it, so row
        // values are added with AddRowWithNonFixedColumns.
        var fixedColumn = targetGrid.AddColumn(string.Empty, string.Empty, true);
        fixedColumn.BasicWidth = 20;
        targetGrid.AddRow(false);
        targetGrid.FixedRows = 1;
        targetGrid.FixedColumns = 1;

        // The first row supplies the column headers; with empty input the grid keeps only the
        // fixed column and row.
        if (rows.Count > 0)
        {
            foreach (var column in rows[0])
            {
                targetGrid.AddColumn(column, column, true);
            }

            // A row with fewer or more values than the header row is passed as is.
            foreach (var row in rows.Skip(1))
            {
                targetGrid.AddRowWithNonFixedColumns(row.ToArray());
            }
        }

        targetGrid.EndUpdate();
    }
}
