using System.Drawing;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	/// <summary>
	/// A block of the source-code template editor: it lays itself out in the given width, draws
	/// itself, finds the block under a point and gives its template source. A block without
	/// children is one row high.
	/// </summary>
	public abstract class TemplateElement
	{
		/// <summary>The height of a block of one row.</summary>
		protected const int RowHeight = 22;

		public Rectangle Bounds { get; set; }

		/// <summary>The container block that holds this one; null at the top of the template.</summary>
		public TemplateElement Parent { get; set; }

		public abstract void Draw(Graphics g, GraphicsContext context);

		public abstract TemplateElement Clone();

		public abstract string GetSourceCode();

		public virtual void CalculateLayout(int x, int y, int maxWidth, GraphicsContext context)
		{
			Bounds = new Rectangle(x, y, maxWidth, RowHeight);
		}

		/// <summary>The innermost block at the point; a block without children is itself.</summary>
		public virtual TemplateElement GetElement(Point location)
		{
			return this;
		}

		/// <summary>
		/// Marks the block when it is selected or under the pointer: a frame around it, or a line
		/// under it when the place after it is meant.
		/// </summary>
		protected void DrawSelections(Graphics g, GraphicsContext context)
		{
			DrawMark(g, context.Hover == this, context.HoverAfter, Color.Orange);
			DrawMark(g, context.Selected == this, context.SelectedAfter, Color.Blue);
		}

		private void DrawMark(Graphics g, bool marked, bool after, Color color)
		{
			if (!marked) return;
			using (Pen pen = new Pen(color, 2))
			{
				if (after)
					g.DrawLine(pen, Bounds.Left, Bounds.Bottom + 1, Bounds.Right, Bounds.Bottom + 1);
				else
					g.DrawRectangle(pen, Bounds.X + 1, Bounds.Y + 1, Bounds.Width - 2, Bounds.Height - 2);
			}
		}
	}
}
