/*
 * Pairs a System.Drawing.Font and a text position with the owning UniversalDocument, as entries in
 * that document's font list built by its GetFont overloads.
 */
using System.Drawing;

using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Documenting.Document
{
	public class DefinedFont
	{
		private UniversalDocument document;
		private Font font;
		private TextPositionKind textPosition;
		
		public UniversalDocument Document 
		{
			get { return document; }
			set { document = value; }
		}
		public Font Font 
		{
			get { return font; }
			set { font = value; }
		}
		public TextPositionKind TextPosition 
		{
			get { return textPosition; }
			set { textPosition = value; }
		}

		/// <summary>
		/// TextPosition keeps its default value here; only the TextStyle lookup in
		/// UniversalDocument sets it.
		/// </summary>
		public DefinedFont(UniversalDocument document, Font font)
		{
			this.document = document;
			this.font = font;
		}
	}
}
