/*
 * Pairs a System.Drawing Font with the Document it belongs to; the PDF and ODT writers read the
 * Font from each text run.
 */
using System.Drawing;

namespace DocumentLibrary.Document
{
	public class DefinedFont
	{
		private Document document = null;

		private Font font = null;

		public Document Document
		{
			get { return document; }
			set { document = value; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public DefinedFont(Document document, Font font)
		{
			this.document = document;
			this.font = font;
		}
	}
}
