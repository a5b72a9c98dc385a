/*
 * Stores the results of one layout pass over a FormattedText: its pages, paragraphs and lines,
 * plus a map from each TextPart to the RenderedParts it was split into. Lines and parts are added
 * through AddLine and AddRenderedPart. Clear starts a new pass but keeps the old lines, so
 * GetBookmarkPage answers from the previous pass. Lookups by text index, TextPart or InlineObject
 * read the line list and the map, and OffsetContent moves the rendering by delegating to each
 * page.
 */
using GarreTix.Common.Drawing;
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
	/// <summary>
	/// This class represents everything about a particular rendering of a formatted text object.
	/// </summary>
	/// <remarks>
	/// A formatted text object can have many different renderings in addition to mutliple RichTextBox controls 
	/// rendering the object. This object keep track of everything about how a particular rendering appears 
	/// including which lines, paragraphs, etc., appear in which rendering.
	/// </remarks>
	public class RenderedTextCache
	{
        #region Private Fields

        private FormattedText formattedText;
        int dpi = 96;

        private RenderingType renderingType = RenderingType.Continuous;

		/// <summary>
		/// One TextPart can map to several RenderedParts when it is split across lines; each list
		/// keeps the order in which AddRenderedPart was called.
		/// </summary>
		private Dictionary<TextPart, List<RenderedPart>> partMapping = new Dictionary<TextPart, List<RenderedPart>>();

		//this is important so that an object can determinse whether it has been repositioned
		private int sizeVersion;
        private int positionVersion;

        private List<RenderedPage> calculatedPages = new List<RenderedPage>();
        private List<RenderedParagraph> renderedParagraphs = new List<RenderedParagraph>();

        /// <summary>
        /// Holds the line list from before the last Clear and is read only by GetBookmarkPage.
        /// </summary>
        private List<RenderedTextLine> previousRenderedLines = new List<RenderedTextLine>();
        /// <summary>
        /// Filled by AddLine and separate from the per-page line lists, which GetAllLines and
        /// LastRenderedLine read instead.
        /// </summary>
        private List<RenderedTextLine> renderedLines = new List<RenderedTextLine>();

        private RectangleF lastRenderedWithDrawBounds;
        #endregion 

        #region Public Properties

        public int Dpi => dpi;

        public FormattedText FormattedText
		{
			get => formattedText;
			set => formattedText = value;
		}

		public int SizeVersion
		{
			get => sizeVersion;
			set => sizeVersion = value;
		}

		public int PositionVersion
		{
			get => positionVersion;
			set => positionVersion = value;
		}

		public RenderingType RenderingType
		{
			get => renderingType;
			set => renderingType = value;
		}

		public Dictionary<TextPart, List<RenderedPart>> PartMapping
		{
			get => partMapping;
			set => partMapping = value;
		}

		public List<RenderedPage> CalculatedPages
		{
			get => calculatedPages;
			set => calculatedPages = value;
		}

		public List<RenderedParagraph> RenderedParagraphs
		{
			get => renderedParagraphs;
			set => renderedParagraphs = value;
		}

		public List<RenderedTextLine> RenderedLines
		{
			get => renderedLines;
			set => renderedLines = value;
		}

		/// <summary>
		/// Returns the last line of the last page rather than the last entry of RenderedLines; it
		/// is null when there is no page or the last page has no lines.
		/// </summary>
		public RenderedTextLine? LastRenderedLine
		{
			get
            {
				if (calculatedPages.Count > 0)
                {
					return calculatedPages[calculatedPages.Count - 1].LastRenderedLine;
                }
				return null;
            }
		}

		public RectangleF LastRenderedWithDrawBounds
		{
			get => lastRenderedWithDrawBounds;
			set => lastRenderedWithDrawBounds = value;
		}

		#endregion 

		public RenderedTextCache(FormattedText text, RenderingType type, int dpi)
		{
            this.dpi = dpi;
            formattedText = text;
			renderingType = type;
			calculatedPages = new List<RenderedPage>();
			renderedParagraphs = new List<RenderedParagraph>();
		}

		/// <summary>
		/// Out-of-range indexes, negative ones included, give null instead of throwing.
		/// </summary>
		public RenderedTextLine? GetLine(int index)
        {
			if (index >= 0 && index < renderedLines.Count)
            {
				return renderedLines[index];
            }
			else
				return null;
        }

		public int GetLinesCount()
        {
			return renderedLines.Count;
        }

		/// <summary>
		/// Offsets the entire formated text in this rendering.
		/// </summary>
		/// <param name="offset"></param>
		public void OffsetContent(PointF offset)
        {
			// Only the position of the stored draw bounds moves; the size is kept. Each page then
			// shifts its own pixel bounds, header and footer, which needs every page to have both
			// set. RenderedPart rectangles are not shifted here.
			LastRenderedWithDrawBounds = new RectangleF(
				LastRenderedWithDrawBounds.X + offset.X,
                LastRenderedWithDrawBounds.Y + offset.Y,
                LastRenderedWithDrawBounds.Width,
                LastRenderedWithDrawBounds.Height
			);

            foreach (RenderedPage p in CalculatedPages)
            {
				p.Offset(offset);
            }
        }

        /// <summary>
        /// Returns the first piece added for the part, or null when the part has no entry.
        /// </summary>
        public RenderedPart? GetRenderedPart(TextPart part)
		{
			if (partMapping.ContainsKey(part))
            {
				return partMapping[part].FirstOrDefault();
            }
			else
				return null;
		}

        /// <summary>
        /// Returns the live list from the map, so a caller's changes alter the cache.
        /// </summary>
        public List<RenderedPart>? GetRenderedParts(TextPart part)
        {
            if (partMapping.ContainsKey(part))
            {
                return partMapping[part];
            }
            else
                return null;
        }

        /// <summary>
        /// Clears only the current rendering values, storing the previous rendering values.
        /// </summary>
        public void Clear()
		{
			// The old list is kept by reference, not copied, while partMapping and the version
			// numbers are left untouched.
			previousRenderedLines = renderedLines;

			renderedLines = new List<RenderedTextLine>();
			RenderedParagraphs = new List<RenderedParagraph>();
			CalculatedPages = new List<RenderedPage>();
		}

        /// <summary>
        /// Gathers lines from every calculated page in page order, but returns nothing for empty
        /// text whatever pages exist.
        /// </summary>
        public IEnumerable<RenderedTextLine> GetAllLines()
        {
			List<RenderedTextLine> result = new List<RenderedTextLine>();
			if (formattedText.Length == 0)
				return result;

			foreach (RenderedPage p in CalculatedPages)
            {
				result.AddRange(p.RenderedLines);
            }

			return result;
        }

		public void AddLine(RenderedTextLine line)
        {
			renderedLines.Add(line);
        }

		/// <summary>
		/// Flattens renderedLines, not the page lists; the final ToList makes one more copy.
		/// </summary>
		public List<RenderedPart> GetRenderedParts()
        {
			List<RenderedPart> result = new List<RenderedPart>();

			foreach (RenderedTextLine line in renderedLines)
            {
				result.AddRange(line.RenderedParts);
            }

			return result.ToList();
        }

		public RenderedPart? GetPartAtIndex(int index)
        {
			if (renderedLines.Count == 0)
            {
				return null;
            }

			for (int x = 0; x < renderedLines.Count; x++)
            {
				RenderedTextLine line = renderedLines[x];
				if (index < line.ToIndex
                    || index <= line.ToIndex + 1 && x < renderedLines.Count - 1 && renderedLines[x + 1].FromIndex > index)
                {
					List<RenderedPart> parts = line.RenderedParts;
					RenderedPart? renderingAtIndex = parts.FirstOrDefault(
						x => x.TextPart.FromIndex <= index
						&& x.TextPart.FromIndex + x.TextPart.Text.Length > index);

					if (renderingAtIndex != null)
                    {
						return renderingAtIndex;
                    }
                    else
                    {
						return parts.FirstOrDefault();
                    }
                }
            }
			// An index past every line falls through to the last part of the last line.
			return renderedLines.Last().RenderedParts.LastOrDefault();
		}

		/// <summary>
		/// Drops the whole map entry for the TextPart, other pieces included, unlike
		/// RemoveRenderedParts.
		/// </summary>
		public void RemoveRenderedPart(RenderedPart renderedPart)
        {
            partMapping.Remove(renderedPart.TextPart);
        }

        /// <summary>
        /// Removes only the given pieces and deletes a TextPart's entry once its list is empty;
        /// pieces without an entry are skipped.
        /// </summary>
        public void RemoveRenderedParts(IEnumerable<RenderedPart> renderedParts)
        {
			foreach (RenderedPart renderedPart in renderedParts)
			{
				if (partMapping.ContainsKey(renderedPart.TextPart))
                {
					List<RenderedPart> renderedParts2 = partMapping[renderedPart.TextPart];

					renderedParts2.Remove(renderedPart);

                    if (renderedParts2.Count == 0)
                    {
						partMapping.Remove(renderedPart.TextPart);
                    }
                }
			}
        }

        /// <summary>
        /// Appends to any existing list, so pieces keep insertion order and a piece added twice
        /// appears twice.
        /// </summary>
        public void AddRenderedPart(RenderedPart renderedPart)
		{
			if (partMapping.ContainsKey(renderedPart.TextPart))
			{
				partMapping[renderedPart.TextPart].Add(renderedPart);
			}
			else
			{
				partMapping.Add(renderedPart.TextPart, new List<RenderedPart>() { renderedPart });
			}
		}

		/// <summary>
		/// Inline objects are looked up through their Container TextPart; a null object, a null
		/// container or a missing entry all give null.
		/// </summary>
		public RenderedPart? GetPartOfObject(InlineObject obj)
        {
			if (obj == null)
				return null;
			if (obj.Container == null)
				return null;

			if (partMapping.ContainsKey(obj.Container))
			{
				return partMapping[obj.Container].FirstOrDefault();
			}
			else
				return null;
		}

		public RenderedPart? GetLastPartOfObject(InlineObject obj)
		{
			if (obj == null)
				return null;
			if (obj.Container == null)
				return null;

			if (partMapping.ContainsKey(obj.Container))
			{
				// Skips pieces with zero or negative width or height, so it returns the last
				// visible piece or null.
				return partMapping[obj.Container].Where(x => x.BoundsPx.Height > 0 && x.BoundsPx.Width > 0).LastOrDefault();
			}
			else
				return null;
		}

		/// <summary>
		/// An unmapped container yields a new empty list here, while a null object or container
		/// still yields null.
		/// </summary>
		public List<RenderedPart>? GetPartsOfObject(InlineObject obj)
        {
			if (obj == null)
				return null;
			if (obj.Container == null)
				return null;

			if (partMapping.ContainsKey(obj.Container))
			{
				return partMapping[obj.Container];
			}
			else
				return new List<RenderedPart>();
		}

		/// <summary>
		/// X and Y come from the first line, the width is the widest line, and the height runs from
		/// the first line's top to the last line's bottom. For example, first Y 10 and last bottom
		/// 110 give height 100.
		/// </summary>
		public RectangleF GetBoundsPx()
        {
			if (renderedLines != null && renderedLines.Count > 0)
			{
				float totalHeight = renderedLines[renderedLines.Count - 1].BoundsPx.Bottom - renderedLines[0].BoundsPx.Y;
				return new RectangleF(renderedLines[0].X, renderedLines[0].Y, renderedLines.Max(x => x.LineWidth), totalHeight);
            }
			else
				return RectangleF.Empty;
        }

		/// <summary>
		/// Searches the lines saved by the last Clear and returns the page index of the first line
		/// whose paragraph has the bookmark, or -1 when none matches or that line has no parent
		/// page.
		/// </summary>
		public int GetBookmarkPage(string bookmarkRef)
        {
			foreach (RenderedTextLine line in previousRenderedLines)
			{
				if (line.Paragraph.BookmarkId == bookmarkRef)
                {
					return line.ParentPage?.Index ?? -1;
                }
			}

			return -1;
        }

		/// <summary>
		/// Empties the list object itself; after a Clear this is the former renderedLines list, so
		/// every reference to that list sees it emptied.
		/// </summary>
		public void ClearPreviousRenderedLines()
        {
			previousRenderedLines.Clear();
        }
    }
}
