using System;

using System.Drawing;

namespace ElleRen.Core.TextRendering
{
	/// <summary>
	/// One piece of a text part as laid out on a single line, covering the characters FromChar to
	/// ToChar inclusive.
	/// </summary>
	public class RenderedPart
	{
		private int sizeVersion;
		private int positionVersion;

		private bool invalidatedPosition = true;
		private bool invalidatedSize = true;

		private TextPart textPart;
		private int fromChar;
		private int toChar;
		private System.Drawing.RectangleF lineBounds;
		private System.Drawing.RectangleF bounds;
		private bool isFirstInParagraph;

		private float descent = 0;

		/// <summary>
		/// The line that this part belongs to
		/// </summary>
		private RenderedTextLine line;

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

		public TextPart TextPart
		{
			get { return textPart; }
			set { textPart = value; }
		}

		public int FromChar
		{
			get { return fromChar; }
			set { fromChar = value; }
		}
		public int ToChar
		{
			get { return toChar; }
			set { toChar = value; }
		}

		public RectangleF LineBounds
		{
			get { return lineBounds; }
			set { this.lineBounds = value; }
		}

		public SizeF Size
		{
			get { return this.bounds.Size; }
			set { this.bounds.Size = value; }
		}

		public PointF Location
		{
			get { return this.bounds.Location; }
			set { this.bounds.Location = value; }
		}

		public float Width
		{
			get { return this.bounds.Width; }
			set { this.bounds.Width = value; }
		}

		public float Height
		{
			get { return this.bounds.Height; }
		}

		public float X
		{
			get { return this.bounds.X; }
		}

		public float Y
		{
			get { return this.bounds.Y; }
		}

		public string Text
		{
			get
			{
				// The whole-text shortcut compares toChar with Length, yet the constructor sets
				// toChar to Length - 1; a full part therefore goes through Substring.
				if (fromChar == 0 && toChar == textPart.Text.Length)
				{
					return textPart.Text;
				}

				// ToChar is inclusive, so the length is to - from + 1; for example 2..4 gives 3
				// characters.
				return textPart.Text.Substring(fromChar, toChar - fromChar + 1); //to char is inclusive
			}
		}

		public RectangleF Bounds
		{
			get { return bounds; }
			set { this.bounds = value; }
		}

		public bool InvalidatedPosition
		{
			get { return invalidatedPosition; }
			set
			{
				// Setting either invalidation flag to true also marks the owning line as changed
				// so it gets laid out again.
				invalidatedPosition = value;
				if (value && line != null)
				{
					line.WasChanged = true;
				}
			}
		}

		public bool InvalidatedSize
		{
			get { return invalidatedSize; }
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
			get { return isFirstInParagraph; }
			set { isFirstInParagraph = value; }
		}

		/// <summary>
		/// The distance between the baseline of the line and the bottom of the bounding
		/// rectangle.
		/// </summary>
		public float Descent
		{
			get { return descent; }
		}

		public RenderedTextLine Line
		{
			get { return line; }
			set { line = value; }
		}

		/// <summary>
		/// This indicates whether this part is the first part in its line
		/// </summary>
		private bool startLine;
		public bool StartLine
		{
			get { return startLine; }
			set { startLine = value; }
		}

		public RenderedPart(TextPart part)
		{
			this.textPart = part;
			// For a 5-character text ToChar is 4.
			this.toChar = part.Text.Length - 1; //ToChar is INCLUSIVE
			this.PositionVersion = part.PositionVersion;
			this.SizeVersion = part.SizeVersion;
		}

		public void Offset(float offsetX, float offsetY)
		{
			this.bounds.Offset(offsetX, offsetY);
			this.lineBounds.Offset(offsetX, offsetY);
		}

		public void OffsetY(float offset)
		{
			this.bounds.Offset(0, offset);
			this.lineBounds.Offset(0, offset);
		}

		public void UpdateDescent(TextStyle defaultStyle)
		{
			descent = CalculateDescent(defaultStyle);
		}

		private int CalculateDescent(TextStyle defaultStyle)
		{
			// Only plain text or marked parts get a descent; other inline objects return 0.
			if (textPart.InlineObject == null || textPart.Type == TextPartType.Marked)
			{
				TextStyle style = textPart.Style != null ? textPart.Style : defaultStyle;
				FontFamily fontFamily = style.Font.FontFamily;

				float cellDescend = fontFamily.GetCellDescent(style.FontStyle);
				// Scales the font's design-unit descent to its size. Example: size 10, cell
				// descent 434, em height 2048 gives (int)2.12 = 2.
				int descend = (int)((float)style.FontSize * cellDescend / fontFamily.GetEmHeight(style.FontStyle));

				//Subscript and superscript
				if (style.TextPosition != TextPositionKind.Baseline)
				{
					float cellAscent = fontFamily.GetCellAscent(style.FontStyle);
					int ascend = (int)((float)style.Font.Size * cellAscent / fontFamily.GetEmHeight(style.FontStyle));

					if (style.TextPosition == TextPositionKind.Subscript)
					{
						// Subscript moves the part down by a fraction of the ascent given by
						// TextPositionAdjustment.
						descend = descend + (int)((float)ascend * style.TextPositionAdjustment);
					}
					else if (style.TextPosition == TextPositionKind.Superscript)
					{
						//The space between the bottom of the bounding rectangle, which is already offset with
						//descent, and the actual lower point on glyph is given by the descent of the font,
						//which is ascent - emHeight (in FontDescend). The adjustment, in particular the adjustment
						//by ascent is multiplied (scale down) by the ascent
						float fDescent = fontFamily.GetCellAscent(style.FontStyle);
						// Superscript starts from minus the scaled cell ascent and adds back
						// ascent * (1 - adjustment), so the result is usually negative.
						descend = (int)(-(int)((float)style.FontSize * fDescent / fontFamily.GetEmHeight(style.FontStyle)) + (float)ascend * (1-style.TextPositionAdjustment));
					}
				}

				return descend;
			}

			return 0;
		}

		/// <summary>
		/// The global index in the main string in the text container, this is only an alias to provide similar
		/// functionality as other similar objects
		/// </summary>
		public int FromIndex
		{
			get { return textPart.FromIndex + fromChar; }
		}

		/// <summary>
		/// The global index in the main string in the text container, this is only an alias to provide similar
		/// functionality as other similar objects. This alias includes the last character of the rendered part.
		/// </summary>
		public int ToIndex
		{
			// Includes the last character because ToChar is inclusive.
			get { return textPart.FromIndex + toChar; }
		}

		public override string ToString()
		{
			return textPart.ToString();
		}
	}
}
