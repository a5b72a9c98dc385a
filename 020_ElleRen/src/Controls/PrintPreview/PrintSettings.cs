/*
 * Holds the options for one print run: how many sub-pages a page is split into across and down
 * (both default to 1), the page and margin rectangles, and which diagrams are printed.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Panels.DiagramPanel;

namespace ElleRen.Controls.PrintPreview
{
	public class PrintSettings
	{
		int subPagesX = 1;
		int subPagesY = 1;
		Rectangle pageBounds;
		Rectangle marginBounds;
		List<Diagram> printedDiagrams = new List<Diagram>();

		public int SubPagesX
		{
			get { return this.subPagesX; }
			set { this.subPagesX = value; }
		}

		public int SubPagesY
		{
			get { return this.subPagesY; }
			set { this.subPagesY = value; }
		}

		public Rectangle PageBounds
		{
			get { return this.pageBounds; }
			set { this.pageBounds = value; }
		}

		public Rectangle MarginBounds
		{
			get { return this.marginBounds; }
			set { this.marginBounds = value; }
		}

		public List<Diagram> PrintedDiagrams
		{
			get { return this.printedDiagrams; }
			private set { this.printedDiagrams = value; }
		}

		/// <summary>
		/// Refills the existing list in place, so references already taken from PrintedDiagrams see
		/// the new contents; passing that same list in leaves it empty, because it is cleared
		/// first.
		/// </summary>
		public void SetPrintedDiagrams(List<Diagram> diagrams)
		{
			this.printedDiagrams.Clear();
			this.printedDiagrams.AddRange(diagrams);
		}
	}
}
