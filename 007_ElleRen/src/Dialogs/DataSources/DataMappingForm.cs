/*
 * Builds a grid with one row for each source column and a drop-down of target property names,
 * preselects targets from the mappings passed in, and reads the chosen pairs back out. Only public
 * writable properties of text, primitive, decimal or date type are offered, sorted by name, after
 * an entry that leaves the column unmapped. GetDataMappings takes each row's position as the
 * source index, so it relies on the rows staying in the order of the columns list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Dialogs.DataSources;

/// <summary>
/// Maps the columns of a data source to the properties of the element type that a binding
/// creates: one row a column, its target picked among the type's writable text, number and
/// yes/no properties; GetDataMappings gives the rows that have a target.
/// </summary>
public class DataMappingForm : DialogForm
{
    private const string NoTarget = "";
    private readonly DataGridView mappingGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
    private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
    private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
    /// <summary>
    /// The source column names in row order; never null after construction.
    /// </summary>
    private readonly List<string> columns;

    public DataMappingForm(Type targetType, List<string> columns, IEnumerable<DataMapping> mappings = null)
    {
        this.columns = columns ?? new List<string>();
        var sourceColumn = new DataGridViewTextBoxColumn { Name = "sourceColumn", HeaderText = "Column", ReadOnly = true };
        var targetColumn = new DataGridViewComboBoxColumn { Name = "targetColumn", HeaderText = "Property" };
        targetColumn.Items.Add(NoTarget);
        targetColumn.Items.AddRange(GetTargetProperties(targetType).Cast<object>().ToArray());
        mappingGrid.Columns.Add(sourceColumn);
        mappingGrid.Columns.Add(targetColumn);
        foreach (string column in this.columns)
        {
            // The first stored mapping with the same source name wins; a target that the drop-down
            // does not offer is shown as unmapped, so every cell holds one of its items.
            string target = mappings?.FirstOrDefault(m => m.SourceName == column)?.TargetProperty;
            mappingGrid.Rows.Add(column, target != null && targetColumn.Items.Contains(target) ? target : NoTarget);
        }
        Controls.Add(mappingGrid);
        AddDialogButtons(okButton, cancelButton);
        ClientSize = new System.Drawing.Size(420, 360);
        InitializeScalingAndTheme();
        SetMinimumSize(300, 200);
    }

    public override string LocalizedFormName => "DataMapping";

    /// <summary>
    /// A null type offers no properties, which leaves only the unmapped entry.
    /// </summary>
    private static IEnumerable<string> GetTargetProperties(Type targetType) =>
        targetType == null ? Enumerable.Empty<string>() : targetType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(p => p.CanWrite && (p.PropertyType == typeof(string) || p.PropertyType.IsPrimitive || p.PropertyType == typeof(decimal) || p.PropertyType == typeof(DateTime)))
            .Select(p => p.Name).OrderBy(n => n);

    public List<DataMapping> GetDataMappings()
    {
        var result = new List<DataMapping>();
        for (int i = 0; i < mappingGrid.Rows.Count; i++)
        {
            // Cell 1 is the target drop-down, and unmapped rows are left out: for columns "Id" and
            // "Name" with only Name mapped, the result is one mapping with SourceIndex 1.
            string target = mappingGrid.Rows[i].Cells[1].Value as string;
            if (!string.IsNullOrEmpty(target))
                result.Add(new DataMapping { SourceIndex = i, SourceName = columns[i], TargetProperty = target });
        }
        return result;
    }
}
