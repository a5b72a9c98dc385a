/*
 * Lets a cell value draw itself inside the cell bounds, given column and row.
 */
using System.Drawing;

namespace GarreTix.Controls.FastGrid;

public interface IRenderableCellValue
{
    void Draw(Graphics g, Rectangle cellBounds, GridColumn column, int rowIndex);
}
