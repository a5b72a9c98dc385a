/*
 * Turns a grid's visible data into a print table. Visible column headers become the columns and a
 * header row, and then each visible grid row yields one data row.
 */
using GarreTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Controls.FastGrid;

namespace ElleRen.Printing.Tables
{
    public class GridToPrintDataTableConverter
    {
        public PrintDataTable Convert(FastGrid grid)
        {
            var result = new PrintDataTable();

            var columnHeaders = grid.Data.Columns.Where(x => x.Visible).Select(x => x.Header).ToArray();

            result.Columns.AddRange(columnHeaders.Select(x => new PrintDataTableColumn(x)));

            result.AddHeaderRow();

            // Starts at index 1, so grid row 0 never becomes a data row.
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                if (grid.Data.Rows[i].Visible)
                {
                    var dataRow = new List<PrintDataTableCell>(grid.Data.Columns.Count);
                    for (int j = 0; j < grid.Data.Columns.Count; j++)
                    {
                        if (grid.Data.Columns[j].Visible)
                        {
                            var cell1 = grid.Data.GetCell(j, i);
                            // A null cell adds nothing, which leaves the row with fewer cells than
                            // there are visible columns. An image value is kept as an image, and
                            // any other value becomes the cell's value string.
                            if (cell1 != null)
                            {
                                if (cell1.Value is Image image)
                                    dataRow.Add(new PrintDataTableCell(image));
                                else
                                    dataRow.Add(new PrintDataTableCell(cell1.GetValueString()));
                            }
                        }
                    }
                    result.Rows.Add(new PrintDataTableRow(dataRow.ToArray()));
                }
            }
            return result;
        }
    }
}
