/*
 * Pairs a System.Drawing.Color with the UniversalDocument that owns it; UniversalDocument.GetColor
 * creates these so that one color has one entry per document.
 */
using System.Drawing;

namespace ElleRen.Core.Documenting.Document
{
	public class DefinedColor
	{
		private UniversalDocument document;
		private Color color;

		public UniversalDocument Document
		{
			get { return document; }
			set { document = value; }
		}
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public DefinedColor(UniversalDocument document, Color color)
		{
			this.document = document;
			this.color = color;
		}

	}
}
