using System.Drawing;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	/// <summary>
	/// What the template editor hands to its blocks when they are laid out and drawn: the font,
	/// the text format, and the selected and hovered blocks (with whether the place after them is
	/// meant).
	/// </summary>
	public class GraphicsContext
	{
		public Font Font { get; set; } = SystemFonts.DefaultFont;

		public StringFormat centerLeftFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };

		public TemplateElement Selected { get; set; }

		public bool SelectedAfter { get; set; }

		public TemplateElement Hover { get; set; }

		public bool HoverAfter { get; set; }
	}
}
