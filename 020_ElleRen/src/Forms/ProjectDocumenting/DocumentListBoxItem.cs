/*
 * List item that carries either a SimDocument or a document file name, depending on which
 * constructor built it. It paints itself as selection, then hover, then text, and finally a
 * document icon at its left.
 */
using System.Drawing;

using GarreTix.Controls.EnhancedList;

using ElleRen.Core.Generation.Documentation;
using ElleRen.Properties;

namespace ElleRen.Forms.ProjectDocumenting
{
	public class DocumentListBoxItem : GarreTix.Controls.EnhancedList.EnhancedListItem
	{
		/// <summary>
		/// A single image shared by every item.
		/// </summary>
		private static Image documentIcon = ElleRen.Properties.Resources.DocumentWB32;

		private SimDocument document;

		private string documentFileName;

		public override RectangleF TextBounds
		{
			get
			{
				// Text starts 40 px in, past the 32 px icon drawn at offset 5.
				return new RectangleF(ContentBounds.X + 40, ContentBounds.Y, ContentBounds.Width - 40, ContentBounds.Height);
			}
		}
		
		public SimDocument Document
		{
			get
			{
				return document;
			}
			set
			{
				document = value;
			}
		}

		public string DocumentFileName
		{
			get
			{
				return documentFileName;
			}
			set
			{
				documentFileName = value;
			}
		}

		public DocumentListBoxItem(string text, SimDocument document) : base()
		{
			this.Text = text;
			this.document = document;
		}

		public DocumentListBoxItem(string text, string documentFileName) : base()
		{
			this.Text = text;
			this.documentFileName = documentFileName;
		}

		public override void Draw(Graphics g, bool isHover, bool isSelected)
		{
			if(isSelected)
			{
				DrawSelection(g);
			}
			if(isHover)
			{
				DrawHover(g);
			}
			DrawText(g, isHover, isSelected);
			// Centres the icon vertically; for example, with a content height of 48 the Y offset
			// is (48-32)/2 = 8.
			Rectangle bounds = new Rectangle(ContentBounds.Left + 5, ContentBounds.Y + (ContentBounds.Height-32) / 2, 32, 32);
			g.DrawImage(documentIcon, bounds);
		}

	}
}
