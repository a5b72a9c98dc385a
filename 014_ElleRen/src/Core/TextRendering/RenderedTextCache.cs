/*
 * Stores the layout results for one FormattedText. It keeps a map from each TextPart to its
 * RenderedPart, the calculated pages, the rendered paragraphs and a flat list of rendered lines.
 * Lookups by line number, character index and overall bounds use the flat renderedLines list,
 * filled through AddLine. GetAllLines, LastRenderedLine and OffsetContent walk the pages instead.
 * The part map is kept separately through AddRenderedPart and RemoveRenderedPart, and Clear does
 * not reset it.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.TextRendering
{
	public class RenderedTextCache
	{
		/// <summary>
		/// The main object to which this cache relates
		/// </summary>
		private FormattedText formattedText;

		private int sizeVersion;
		private int positionVersion;

		private RenderingType renderingType = RenderingType.Continuous;
		/// <summary>
		/// Keyed by TextPart. AddRenderedPart uses Dictionary.Add, which throws on a duplicate key,
		/// so a part's old entry must be removed before another is added.
		/// </summary>
		private Dictionary<TextPart, RenderedPart> partMapping = new Dictionary<TextPart, RenderedPart>();
		private List<RenderedPage> calculatedPages = new List<RenderedPage>();
		private List<RenderedParagraph> renderedParagraphs = new List<RenderedParagraph>();
		private List<RenderedTextLine> renderedLines = new List<RenderedTextLine>();

		private RectangleF lastRenderedWithDrawBounds;

		public FormattedText FormattedText
		{
			get { return formattedText; }
			set { formattedText = value; }
		}

		public int SizeVersion
		{
			get { return sizeVersion; }
			set { sizeVersion = value; }
		}

		public int PositionVersion
		{
			get { return positionVersion; }
			set { positionVersion = value; }
		}

		public RenderingType RenderingType
		{
			get { return renderingType; }
			set { renderingType = value; }
		}

		public Dictionary<TextPart, RenderedPart> PartMapping
		{
			get { return partMapping; }
			set { partMapping = value; }
		}

		

		public List<RenderedPage> CalculatedPages
		{
			get { return calculatedPages; }
			set { calculatedPages = value; }
		}

		public List<RenderedParagraph> RenderedParagraphs
		{
			get { return renderedParagraphs; }
			set { renderedParagraphs = value; }
		}

		public List<RenderedTextLine> RenderedLines
		{
			get { return renderedLines; }
			set { renderedLines = value; }
		}

		/// <summary>
		/// Taken from the last page, not from renderedLines. Returns null when no pages exist.
		/// </summary>
		public RenderedTextLine LastRenderedLine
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
			get { return lastRenderedWithDrawBounds; }
			set { this.lastRenderedWithDrawBounds = value; }
		}

		public RenderedTextCache(FormattedText text, RenderingType type)
		{
			this.formattedText = text;
			renderingType = type;

			this.calculatedPages = new List<RenderedPage>();
			this.renderedParagraphs = new List<RenderedParagraph>();
		}

		/// <summary>
		/// Returns null instead of throwing for a negative or too-large index.
		/// </summary>
		public RenderedTextLine GetLine(int index)
		{
			if (index >= 0 && index < renderedLines.Count)
			{
				return renderedLines[index];
			}

			return null;
		}

		public int GetLinesCount()
		{
			return this.renderedLines.Count;
		}

		/// <summary>
		/// Offsets all rendered content in this renderer. It is used to offset the content relatively to the
		/// other objects in the document
		/// </summary>
		/// <param name="offset"></param>
		public void OffsetContent(PointF offset)
		{
			// Moves only the position of the last draw bounds and keeps its size. Each page then
			// offsets its own content.
			this.lastRenderedWithDrawBounds = new RectangleF(this.lastRenderedWithDrawBounds.X + offset.X, this.lastRenderedWithDrawBounds.Y + offset.Y,
				this.lastRenderedWithDrawBounds.Width, this.lastRenderedWithDrawBounds.Height);

			foreach (RenderedPage page in calculatedPages)
			{
				page.Offset(offset);
			}
		}

		public RenderedPart GetRenderedPart(TextPart part)
		{
			if (partMapping.ContainsKey(part))
			{
				return partMapping[part];
			}

			return null;
		}

		/// <summary>
		/// Replaces the line, paragraph and page lists with new empty lists. The part map and
		/// version counters are kept, and lists callers got earlier keep their old contents.
		/// </summary>
		public void Clear()
		{
			renderedLines = new List<RenderedTextLine>();
			this.RenderedParagraphs = new List<RenderedParagraph>();
			this.CalculatedPages = new List<RenderedPage>();
		}

		/// <summary>
		/// Builds a new list on each call by joining every page's lines in page order.
		/// </summary>
		public IEnumerable<RenderedTextLine> GetAllLines()
		{
			List<RenderedTextLine> allLines = new List<RenderedTextLine>();

			foreach (RenderedPage page in calculatedPages)
			{
				allLines.AddRange(page.RenderedLines);
			}

			return allLines;
		}

		public void AddLine(RenderedTextLine line)
		{
			this.renderedLines.Add(line);
		}

		public List<RenderedPart> GetRenderedParts()
		{
			List<RenderedPart> renderedParts = new List<RenderedPart>();

			foreach (RenderedTextLine line in renderedLines)
			{
				renderedParts.AddRange(line.RenderedParts);
			}

			// The caller gets a new list, so changing it does not affect the lines.
			return renderedParts.ToList();
		}

		public RenderedPart GetPartAtIndex(int index)
		{
			if (renderedLines.Count == 0)
			{
				return null;
			}

			for (int i = 0; i < renderedLines.Count; i++)
			{
				RenderedTextLine line = renderedLines[i];
				if (index < line.ToIndex || (index <= line.ToIndex + 1 && i < renderedLines.Count - 1 && //the last is located at the end of one and the beginning of next line
					renderedLines[i + 1].FromIndex > index)) //cursor is at the end of the line and belongs to the end of it (eg. a forced new line char)
				{
					List<RenderedPart> parts = line.RenderedParts;

					RenderedPart part = parts.FirstOrDefault(x => x.TextPart.FromIndex <= index && x.TextPart.FromIndex + x.TextPart.Text.Length > index);
					if (part != null)
					{
						return part;
					}

					return parts.FirstOrDefault();
				}
			}

			return renderedLines.Last().RenderedParts.LastOrDefault();
		}

		public void RemoveRenderedPart(RenderedPart renderedPart)
		{
			this.partMapping.Remove(renderedPart.TextPart);
		}

		public void AddRenderedPart(RenderedPart renderedPart)
		{
			partMapping.Add(renderedPart.TextPart, renderedPart);
		}

		/// <summary>
		/// The lookup goes through the object's Container, the TextPart that holds it. It returns
		/// null for a null object, an object with no container, or a container with no rendered
		/// part.
		/// </summary>
		public RenderedPart GetPartOfObject(InlineObject obj)
		{
			if (obj == null)
			{
				return null;
			}

			if (obj.Container == null)
			{
				return null;
			}

			if (partMapping.ContainsKey(obj.Container))
			{
				return (RenderedPart)partMapping[obj.Container];
			}

			return null;
		}

		/// <summary>
		/// Gets the bounds of the first attached line to the last. The values are in scene space (and nonscaled).
		/// </summary>
		/// <returns></returns>
		public RectangleF GetBounds()
		{
			// Position and width come from the first line only. Height runs from the top of the
			// first line to the bottom of the last. Example: first Y 10 and last Bottom 70 give a
			// height of 60.
			if (renderedLines != null && renderedLines.Count > 0)
			{
				float height = renderedLines[renderedLines.Count - 1].Bounds.Bottom - renderedLines[0].Bounds.Y;
				return new RectangleF(renderedLines[0].X, renderedLines[0].Y, renderedLines[0].LineWidth, height);
			}

			return RectangleF.Empty;
		}
	}
}
