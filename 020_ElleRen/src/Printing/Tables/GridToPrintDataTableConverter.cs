/*
 * Builds a PrintDataTable from a FastGrid, keeping only visible columns and rows. The column
 * captions come from the grid column headers, and a header row is added before the data rows.
 * Image values become image cells. All other values become text through GetValueString.
 */
using GarreTix.Controls.FastGrid;
using ElleRen.Printing.Tables;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Printing.Tables
{
    public class GridToPrintDataTableConverter
    {
        public PrintDataTable Convert(FastGrid grid)
        {
            PrintDataTable table = new PrintDataTable();

            string[] headers = grid.Data.Columns.Where(x => x.Visible).Select(x => x.Header).ToArray();

            table.Columns.AddRange(headers.Select(x => new PrintDataTableColumn(x)));
            // This must run after the columns are added, because the header row copies their
            // captions at call time.
            table.AddHeaderRow();

            // Starts at index 1, so grid row 0 never becomes a table row. Captions come from the
            // column headers instead.
            for (int rowIndex = 1; rowIndex < grid.Data.Rows.Count; rowIndex++)
            {
                if (grid.Data.Rows[rowIndex].Visible)
                {
                    List<PrintDataTableCell> rowCells = new List<PrintDataTableCell>(grid.Data.Columns.Count);

                    for (int colNum = 0; colNum < grid.Data.Columns.Count; colNum++)
                    {
                        if (grid.Data.Columns[colNum].Visible)
                        {
                            GridCell cell = grid.Data.GetCell(colNum, rowIndex);

                            // A null cell adds nothing. That row then has fewer cells than there
                            // are visible columns, and its later values move left by one.
                            if (cell != null)
                            {
                                if (cell.Value is Image)
                                {
                                    rowCells.Add(new PrintDataTableCell((Image)cell.Value));
                                }
                                else
                                {
                                    rowCells.Add(new PrintDataTableCell(cell.GetValueString()));
                                }
                            }
                        }
                    }

                    table.Rows.Add(new PrintDataTableRow(rowCells.ToArray()));
                }
            }

            return table;
        }
    }
}
