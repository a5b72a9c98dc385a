/*
 * A template block holding literal text, drawn on a white row and written back exactly as stored,
 * with null treated as empty.
 */
using System.Drawing;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	/// <summary>
	/// Plain text of the template, written out as it is.
	/// </summary>
	public class TextTemplateElement : TemplateElement
	{
		public string Text { get; set; }

		public TextTemplateElement(string text)
		{
			Text = text;
		}

		public override void Draw(Graphics g, GraphicsContext context)
		{
			g.FillRectangle(Brushes.White, Bounds);
			g.DrawRectangle(Pens.LightGray, Bounds);
			DrawSelections(g, context);
			Rectangle textBounds = Rectangle.Inflate(Bounds, -4, 0);
			// Line breaks are flattened only for display so the text stays on its one row: CR is
			// removed and LF is shown as a space, while GetSourceCode keeps both.
			g.DrawString((Text ?? "").Replace("\r", "").Replace('\n', ' '), context.Font, Brushes.Black, textBounds, context.centerLeftFormat);
		}

		public override TemplateElement Clone()
		{
			return new TextTemplateElement(Text);
		}

		public override string GetSourceCode()
		{
			return Text ?? "";
		}
	}
}
