/*
 * Describes one laid-out piece of a TextPart: the inclusive character range fromChar..toChar it
 * covers, its pixel rectangle, the rectangle of the line it came from, and a baseline value.
 * Setting InvalidatedPosition or InvalidatedSize to true marks the owning RenderedTextLine as
 * changed. The version numbers are copied from the TextPart when the piece is built. UpdateDescent
 * derives the baseline from the font metrics of the part's style, and GetBounds converts the pixel
 * rectangle to another unit.
 */
using GarreTix.Common.Geometry;
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
	/// <summary>
	/// This is the calculated rendering of a text part. This is different because one text part can be broken up 
	/// into multiple rendered parts with line breaks and text diappearing due to overflow.
	/// </summary>
	public class RenderedPart
	{
        #region Private Fields
        /// <summary>
        /// This is the fallback dpi. Dpi prefers the dpi of the page that owns this part's line,
        /// but GetBounds and the metric calculations read this field directly.
        /// </summary>
        int dpi = 96;

        private int sizeVersion;
        private int positionVersion;
        private TextPart textPart;
        private int fromChar;
        /// <summary>
        /// toChar is inclusive: the constructor sets it to the last character index, and Text reads
        /// toChar - fromChar + 1 characters.
        /// </summary>
        private int toChar;

        private RectangleF lineBounds = RectangleF.Empty;
        private RectangleF boundsPx = RectangleF.Empty;
		private char tabChar;
        
        /// <summary>
        /// New parts start with both flags set and count as invalidated until something clears
        /// them.
        /// </summary>
        private bool invalidatedPosition = true;
        private bool invalidatedSize = true;

        private bool isFirstInParagraph = false;

        private bool startLine = false;

        private float baseline = 0;

        private RenderedTextLine? line = null;
        #endregion

        #region Public Properties
        public int Dpi => Line?.ParentPage?.Dpi ?? dpi;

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

        public TextPart TextPart
        {
            get => textPart;
            set => textPart = value;
        }

        public int FromChar
        {
            get => fromChar;
            set => fromChar = value;
        }

        public int ToChar
        {
            get => toChar;
            set => toChar = value;
        }

        /// <summary>
        /// The dimensions of the original line in which this part was situated.
        /// </summary>
        public RectangleF LineBounds
        {
            get => lineBounds;
            set => lineBounds = value;
        }

		/// <summary>
		/// Size and Location write through the boundsPx field, so the RectangleF struct is changed
		/// in place instead of a copy.
		/// </summary>
		public SizeF Size
        {
			get => boundsPx.Size;
			set => boundsPx.Size = value;
		}

		public PointF Location
		{
			get => boundsPx.Location;
			set => boundsPx.Location = value;
		}

		public float Width
        {
			get => this.boundsPx.Width;
			set => this.boundsPx.Width = value;
		}

		public float Height
        {
			get => this.boundsPx.Height;
		}

		public float X
        {
			get => this.boundsPx.X;
		}

		public float Y
        {
			get => this.boundsPx.Y;
		}

		public string Text
        {
			get
            {
				// Whole-text shortcut. Otherwise, fromChar 2 and toChar 4 return the three
				// characters at 2, 3 and 4. A constructor-built part has toChar = Length - 1 and
				// skips this branch, but Substring(0, Length) then yields the same string.
				if (fromChar == 0 && toChar == textPart.Text.Length)
                {
					return textPart.Text;
                }

				return textPart.Text.Substring(fromChar, toChar - fromChar + 1);
            }
        }

		public RectangleF BoundsPx
        {
			get => boundsPx;
			set => boundsPx = value;
		}

		public char TabChar
        {
			get => tabChar;
			set => tabChar = value;
		}

		public bool InvalidatedPosition
        {
			get => invalidatedPosition;
			// Only a true value spreads to the owning line; setting false leaves the line's flag
			// as it was.
			set
            {
				invalidatedPosition = value;

				if (value && line != null)
                {
					line.WasChanged = true;
                }
			}
		}

		public bool InvalidatedSize
        {
			get => invalidatedSize;
			// Same rule as InvalidatedPosition: only true marks the line as changed.
			set
            { 
				invalidatedSize = value;

				if (value && line != null)
                {
					line.WasChanged = true;
                }
			}
		}

		public bool IsFirstInParagraph
        {
			get => isFirstInParagraph;
			set => isFirstInParagraph = value;
		}

		public bool StartLine
        {
			get => startLine;
			set => startLine = value;
		}

		public float Baseline
        {
			get => baseline;
		}

		public RenderedTextLine? Line
        {
			get => line;
			set => line = value;
		}

		/// <summary>
		/// The position in the whole text is the TextPart's start plus the local offset; for
		/// example, a TextPart starting at 100 with fromChar 2 gives 102.
		/// </summary>
		public int FromIndex
        {
			get => textPart.FromIndex + fromChar;
		}

		public int ToIndex
        {
			get => textPart.FromIndex + toChar;
		}

		public RectangleF RenderedSourceArea { get; set; }

        #endregion

        /// <summary>
        /// Covers the part's whole text, takes its current version numbers, and starts the source
        /// area at the origin with the part's pixel size at this dpi.
        /// </summary>
        public RenderedPart(TextPart part, int dpi)
        {
            this.dpi = dpi;
            this.textPart = part;
            this.toChar = part.Text.Length - 1;
            this.PositionVersion = part.PositionVersion;
            this.SizeVersion = part.SizeVersion;

            RenderedSourceArea = new RectangleF(PointF.Empty, part.GetSizeInPx(dpi));
        }

		/// <summary>
		/// Copies the layout and range and refers to the same TextPart and line. The version
		/// numbers, tab character and invalidation flags are not copied, so the copy starts with
		/// versions 0 and both flags set.
		/// </summary>
		public RenderedPart(RenderedPart part)
        {
			this.dpi = part.dpi;
			boundsPx = part.boundsPx;
			baseline = part.baseline;
			fromChar = part.fromChar;
			isFirstInParagraph = part.isFirstInParagraph;
			line = part.line;
			lineBounds = part.lineBounds;
			startLine = part.startLine;
			textPart = part.textPart;
			toChar = part.toChar;
			RenderedSourceArea = part.RenderedSourceArea;
        }

		/// <summary>
		/// Moves the part and its line rectangle; RenderedSourceArea stays where it is.
		/// </summary>
		public void Offset(float offsetX, float offsetY)
		{
			boundsPx.Offset(offsetX, offsetY);
			lineBounds.Offset(offsetX, offsetY);
		}

		public void OffsetY(float offset)
        {
			boundsPx.Offset(0, offset);
			lineBounds.Offset(0, offset);
		}

		public void UpdateDescent(TextStyle defaultStyle)
        {
			this.baseline = CalculatesBaseline(defaultStyle);
		}

		/// <summary>
		/// Takes the font height from Font.GetHeight at this dpi and computes the ascent share as
		/// height * cellAscent / lineSpacing; the result is the height minus that share, truncated.
		/// Example: height 20, ascent 1600 and line spacing 2000 give 16 and a result of 4.
		/// Subscript with adjustment 0.25 lowers 16 by 5 to 11, giving 9. Superscript with 0.25
		/// raises it by 15 to 31, giving -11. Inline objects that are not Marked return 0.
		/// </summary>
		private int CalculatesBaseline(TextStyle defaultStyle)
        {
			if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
            {
                TextStyle style = textPart.Style ?? defaultStyle;

                FontFamily fontFamily = style.Font.FontFamily;

				float emSizeInPixel = style.Font.GetHeight(dpi);
				float lineSpacing = fontFamily.GetLineSpacing(style.Font.Style);
				float baseline = fontFamily.GetCellAscent(style.Font.Style);

				float descent = emSizeInPixel * baseline / lineSpacing;
				if (style.TextPosition == TextPositionKind.Subscript)
                {
					descent -= (int)(emSizeInPixel * style.TextPositionAdjustment);
                }
				else if (style.TextPosition == TextPositionKind.Superscript)
                {
					descent += (int)(emSizeInPixel * (1 - style.TextPositionAdjustment));
                }

				return (int)(emSizeInPixel - descent);
            }
			else
				return 0;
		}

		/// <summary>
		/// Scales the cell ascent from design units by Font.Size over the em height and truncates
		/// it to an int; inline objects that are not Marked give 0.
		/// </summary>
		private int CalculatesAscent(TextStyle defaultStyle)
		{
			if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
			{
                TextStyle style = textPart.Style ?? defaultStyle;

                FontFamily fontFamily = style.Font.FontFamily;

				float ascent = fontFamily.GetCellAscent(style.FontStyle);

				return (int)(style.Font.Size * ascent / fontFamily.GetEmHeight(style.FontStyle));
			}
			else
				return 0;
		}

		/// <summary>
		/// Scales the descent the same way. Subscript adds the adjustment share of the ascent, and
		/// superscript uses minus the ascent plus (1 - adjustment) of it. Example: ascent 16,
		/// descent 4 and adjustment 0.25 give 8 for subscript and -16 + 12 = -4 for superscript.
		/// </summary>
		private int CalculateDescent(TextStyle defaultStyle)
		{
			if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
			{
                TextStyle style = textPart.Style ?? defaultStyle;

                FontFamily fontFamily = style.Font.FontFamily;

				float descent = fontFamily.GetCellDescent(style.FontStyle);

				int baseDescent = (int)(style.FontSize * descent / fontFamily.GetEmHeight(style.FontStyle));

				if (style.TextPosition != TextPositionKind.Normal)
                {
					float ascent = fontFamily.GetCellAscent(style.FontStyle);

					int baseAscent = (int)(style.Font.Size * ascent / fontFamily.GetEmHeight(style.FontStyle));

					if (style.TextPosition == TextPositionKind.Subscript)
					{
						baseDescent += (int)(baseAscent * style.TextPositionAdjustment);
					}
					else if (style.TextPosition == TextPositionKind.Superscript)
					{
						float asc = fontFamily.GetCellAscent(style.FontStyle);
						baseDescent = (int)(-(int)(style.FontSize * asc / fontFamily.GetEmHeight(style.FontStyle)) + baseAscent * (1 - style.TextPositionAdjustment));
					}
				}

				return baseDescent;
			}
			else
				return 0;
		}

        public override string ToString()
        {
            return textPart.ToString();
        }

        /// <summary>
        /// Acts only on parts holding an InlineObject: it keeps the source area's X and width and
        /// takes the top and height from the object's integral values for this part.
        /// </summary>
        public virtual void AdjustSourceArea()
		{
			if (TextPart.InlineObject is InlineObject obj)
            {
				RenderedSourceArea = new RectangleF(
					RenderedSourceArea.X,
					obj.GetIntegralTopInPx(this),
					RenderedSourceArea.Width,
					obj.GetIntegralHeightInPx(this)
				);
            }
		}

		/// <summary>
		/// Converts each pixel component separately to the target unit, using the dpi field rather
		/// than the owning page's dpi.
		/// </summary>
		public RectangleF GetBounds(LengthUnit unit)
        {
			return new RectangleF(
				(float)LengthUnit.Pixel.ConvertTo(unit, boundsPx.X, dpi),
				(float)LengthUnit.Pixel.ConvertTo(unit, boundsPx.Y, dpi),
                (float)LengthUnit.Pixel.ConvertTo(unit, boundsPx.Width, dpi),
                (float)LengthUnit.Pixel.ConvertTo(unit, boundsPx.Height, dpi)
			);
        }
	}

}
