/*
 * A run of text in a paragraph, with optional font, foreground color and background color given as
 * DefinedFont and DefinedColor entries.
 */
using System.Drawing;

namespace ElleRen.Core.Documenting.Document
{
	public class ParagraphText : IParagraphElement
	{
		private DefinedFont font;
		private DefinedColor color;
		private DefinedColor backgroundColor;
		private string text;

		public DefinedFont Font
		{
			get { return font; }
			set { font = value; }
		}
		public DefinedColor Color
		{
			get { return color; }
			set { color = value; }
		}
		public DefinedColor BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Font, Color and BackgroundColor stay null here; the three-argument constructor still
		/// leaves BackgroundColor null.
		/// </summary>
		public ParagraphText(string text)
		{
			this.text = text;
		}
		public ParagraphText(string text, DefinedFont font, DefinedColor color)
		{
			this.text = text;
			this.font = font;
			this.color = color;
		}

		/// <summary>
		/// Returns only the text, which UniversalParagraph.ToString joins.
		/// </summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
