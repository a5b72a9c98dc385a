using System.Collections.Generic;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Moves an entity's example data rows between its data rows and the grid of EntityDataControl:
    /// a column an attribute (the column's Tag), and a hidden last column that holds the data row
    /// that a grid row shows.
    /// </summary>
    public static class ErdEntityDataGridUtils
    {
        /// <summary>The values of a grid row for the data row: the fixed column, a value an attribute, the data row.</summary>
        public static object[] GetGridRow(FastGrid grid, ErdEntity entity, ErdEntityDataRow row)
        {
            var values = new List<object> { null };
            values.AddRange(row.GetValues(entity.Attributes));
            values.Add(row);
            return values.ToArray();
        }

        /// <summary>
        /// A new data row for each grid row (the trailing new row left out), in the grid's order,
        /// mapped to the data row that the grid row showed (null for a row added in the grid).
        /// </summary>
        public static Dictionary<ErdEntityDataRow, ErdEntityDataRow> GetNewToOldMapping(ErdEntity entity, FastGrid grid, GridColumn rowColumn)
        {
            var result = new Dictionary<ErdEntityDataRow, ErdEntityDataRow>();
            var data = entity.Data ?? new ErdEntityData(entity);
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                GridRow gridRow = grid.Data.Rows[i];
                if (gridRow.IsNewRow) continue;
                var row = new ErdEntityDataRow(data);
                foreach (GridColumn column in grid.Data.Columns)
                {
                    if (column.Tag is ErdEntityAttribute attribute)
                        row.SetValue(attribute, gridRow.GetCell(column)?.GetValueString());
                }
                result.Add(row, gridRow.GetCell(rowColumn)?.Value as ErdEntityDataRow);
            }
            return result;
        }
    }
}
