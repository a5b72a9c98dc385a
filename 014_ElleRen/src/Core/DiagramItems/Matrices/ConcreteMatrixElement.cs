using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagrams.Matrices;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Matrices
{
	/// <summary>
	/// The matrix of a matrix diagram drawn as a table: the column names along the top, the row
	/// names down the left and in each cell the codes of its roles.
	/// </summary>
	[Serializable]
	public class ConcreteMatrixElement : ConcreteEntity<AbstractMatrixElement>
	{
		protected ConcreteMatrixElement()
		{
		}

		public ConcreteMatrixElement(AbstractMatrixElement item)
			: base(item)
		{
		}

		public ConcreteMatrixElement(AbstractMatrixElement item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);
			RectangleF bounds = Bounds;
			DrawRectangle(drawer, param, bounds, 0, false);

			Matrix matrix = ModelElement.Matrix;
			if (matrix == null)
				return;

			// The header row and header column take one share each, like every cell.
			int columns = matrix.ColumnHeaders.Count, rows = matrix.RowHeaders.Count;
			float cellWidth = bounds.Width / (columns + 1), cellHeight = bounds.Height / (rows + 1);
			var centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

			for (int c = 0; c < columns; c++)
			{
				float x = bounds.X + (c + 1) * cellWidth;
				drawer.DrawLine(style.Border.BorderPen, x, bounds.Y, x, bounds.Bottom);
				drawer.DrawString(matrix.ColumnHeaders[c].Name, style.NameStyle, new RectangleF(x, bounds.Y, cellWidth, cellHeight), centered);
			}

			for (int r = 0; r < rows; r++)
			{
				float y = bounds.Y + (r + 1) * cellHeight;
				drawer.DrawLine(style.Border.BorderPen, bounds.X, y, bounds.Right, y);
				drawer.DrawString(matrix.RowHeaders[r].Name, style.NameStyle, new RectangleF(bounds.X, y, cellWidth, cellHeight), centered);

				for (int c = 0; c < columns; c++)
				{
					// Read without GetCell, which would add an empty cell to the matrix.
					var position = new CellPosition(matrix.ColumnHeaders[c], matrix.RowHeaders[r]);
					if (matrix.Cells.ContainsKey(position))
						drawer.DrawString(matrix.Cells[position].GetCodes(), style.TextStyle, new RectangleF(bounds.X + (c + 1) * cellWidth, y, cellWidth, cellHeight), centered);
				}
			}
		}

		/// <summary>The matrix itself is saved with its diagram; the shape keeps nothing of its own.</summary>
		public override void SaveDetails(SimXmlWriter sxw)
		{
		}
	}
}
