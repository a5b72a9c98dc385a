/*
 * Draws a keyboard mockup inside the element bounds: a rounded outer frame with shadow, background
 * and border, then a grid of separately rounded keys whose layout depends on the keyboard type,
 * and a translucent gray overlay when the element is disabled. The alphanumeric layout splits the
 * bounds into ten columns and five rows and centres each row using RowSize, while the numeric
 * layout uses a three by four grid. Each key is drawn by DrawKey, and the element saves no extra
 * details and offers no default navigable field.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;


namespace ElleRen.Core.DiagramItems.UserInterface
{
	[Serializable]
	public class ConcreteKeyboard : ConcreteUIObject
	{
		protected ConcreteKeyboard() : base() { }
		public ConcreteKeyboard(UIKeyboard obj) : base(obj) { }
		public ConcreteKeyboard(UIKeyboard obj, RectangleF bounds) : base(obj, bounds) { }
		public override RectangleF GetDefaultBounds() { return new RectangleF(0, 0, 300, 150); }
		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			var kbd = (UIKeyboard)ModelElement;
			var bounds = Bounds;

			// The frame's base rounding is 0 and is clamped at zero, so it stays square unless the
			// style's rounding modifier is positive.
			var rounding = Math.Max(0, 0 + style.RoundingModifier);
			var borderPath = bounds.GetRoundRectPath(rounding);

			drawer.DrawPathShadow(style, borderPath, bounds);
			drawer.DrawPathBackground(style, borderPath, bounds);
			drawer.DrawPathBorder(style, borderPath, bounds);

			// Keys start from a rounding of 2, so a modifier of -2 or less gives square keys.
			var keyRounding = (int)Math.Max(0, 2 + style.RoundingModifier);
			int vertPadding = style.Padding.Vertical;
			int horzPadding = style.Padding.Horizontal;

			if (kbd.KeyboardType == KeyboardType.AlphaNumeric)
			{
				float t = bounds.Width / 10;
				float h = bounds.Height / 5;
				for (var rowI = 0; rowI < Keys.Length; rowI++)
				{
					var row = Keys[rowI];

					// Centres the row by half the unused column width; e.g. width 300 gives t =
					// 30, and the nine-key row (RowSize 9) starts at (10 - 9) * 30 / 2 = 15 plus
					// half the horizontal padding, with that half taken by integer division.
					float x = ((10 - RowSize[rowI]) * t / 2) + horzPadding / 2;
					var keyBounds = new RectangleF(bounds.X + x, bounds.Y + rowI * h + vertPadding / 2, t - horzPadding, h - vertPadding);
					float normalWidth = keyBounds.Width;

					for (var keyI = 0; keyI < row.Length; keyI++)
					{
						// Space spans five columns and shift, backspace and enter span one and a
						// half, so "⇧ZXCVBNM⌫" fills 1.5 + 7 + 1.5 = 10 columns.
						if (row[keyI] == ' ')
							keyBounds.Width = 5 * t - horzPadding;
						else if (row[keyI] == '⇧' || row[keyI] == '⌫' || row[keyI] == '⏎')
							keyBounds.Width = 1.5f * t - horzPadding;
						else
							keyBounds.Width = normalWidth;
						DrawKey(drawer, param, row[keyI], keyBounds, keyRounding);
						// Moving by the key width plus the padding leaves a gap of exactly
						// horzPadding between neighbouring keys.
						keyBounds.X += keyBounds.Width + horzPadding;
					}
				}
			}
			else if (kbd.KeyboardType == KeyboardType.Numeric)
			{
				// The numeric pad always uses three equal columns; a width of 300 gives 100 per
				// column, and each key is that width less the horizontal padding.
				float w = bounds.Width / 3;
				float h = bounds.Height / 4;
				for (var rowI = 0; rowI < NumericKeys.Length; rowI++)
				{
					var row = NumericKeys[rowI];

					int x = horzPadding / 2;
					var keyBounds = new RectangleF(bounds.X + x, bounds.Y + rowI * h + vertPadding / 2, w - horzPadding, h - vertPadding);
					for (var keyI = 0; keyI < row.Length; keyI++)
					{
						DrawKey(drawer, param, row[keyI], keyBounds, keyRounding);
						keyBounds.X += keyBounds.Width + horzPadding;
					}
				}
			}

			// The overlay is drawn after the keys, so it dims the whole keyboard including its
			// keys.
			if (kbd.Disabled)
				drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), borderPath);
		}

		/// <summary>
		/// Each key is a rounded rectangle with its character drawn through the name text style,
		/// using the element's Style property directly rather than the style resolved from param.
		/// </summary>
		void DrawKey(DiagramDrawer drawer, DrawingParameters param, char key, RectangleF keyBounds, int rounding)
		{
			var keyPath = keyBounds.GetRoundRectPath(rounding);
			drawer.DrawPathBackground(Style, keyPath, keyBounds);
			drawer.DrawPathBorder(Style, keyPath, keyBounds);

			drawer.DrawString(key.ToString(), Style.NameStyle, keyBounds, false);
		}

		static readonly string[] Keys = ["1234567890", "QWERTYUIOP", "ASDFGHJKL", "⇧ZXCVBNM⌫", ", .⏎"];
		/// <summary>
		/// Width in columns that each Keys row is centred as, matched to Keys by index.
		/// </summary>
		static readonly int[] RowSize = [10, 10, 9, 10, 7];
		static readonly string[] NumericKeys = ["123", "456", "789", "*0#"];

		public override void SaveDetails(SimXmlWriter sxw) { }
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{

		}

		public override Projecting.DiagramNavigableField GetDefaultField()
		{
			return null;
		}
	}
}
