/*
 * Edits a Padding style property. Text is accepted as one, two or four comma- or
 * semicolon-separated numbers, and is written back in the shortest of those forms. Calculate
 * splits the editor area into a text half and a visual half. GetAmountSetterValue and SetAmount
 * expose the smallest side as a single amount, and SetAmount shifts all four sides together to
 * match it.
 */
#region Using directives
using System;
using System.Drawing;
using ElleRen.Controls.LineWidthMenu;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Drawing;
using GarreTix.Controls;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	public class PaddingStylePropertyItem : StylePropertyItem
	{
		private Padding paddingValue;
		public Padding PaddingValue
		{
			get
			{
				return paddingValue;
			}
			set
			{
				paddingValue = value;
			}
		}

		public override bool IsValueSetting
		{
			get
			{
				return true;
			}
		}

		public PaddingStylePropertyItem(StylePropertyType type, string name, Padding value)
			: base(type, name)
		{
			paddingValue = value;
		}

		protected override void SetAndValidateValue(object value)
		{
			paddingValue = (Padding)value;
		}

		public override object ParseValueFromString(string value)
		{
			Padding result = new Padding();
			// Both ',' and ';' separate values, so "4;8" and "4,8" parse the same way.
			string[] parts = value.Split(',', ';');
			if (parts.Length == 1)
			{
				// One value sets all four sides. For example, "5" gives 5 on every side.
				result.All = Parsers.ParseInt(parts[0], 0);
			}
			else if (parts.Length == 2)
			{
				// Two values mean horizontal then vertical. For example, "4,8" gives Left=Right=4
				// and Top=Bottom=8.
				result.Left = Parsers.ParseInt(parts[0], 0);
				result.Right = result.Left;
				result.Top = Parsers.ParseInt(parts[1], 0);
				result.Bottom = result.Top;
			}
			else
			{
				// Three or more values are read in Left, Top, Right, Bottom order. Missing sides
				// stay 0 and extra values are ignored. For example, "1,2,3" gives Bottom=0.
				if (parts.Length > 0)
				{
					result.Left = Parsers.ParseInt(parts[0], 0);
				}
				if (parts.Length > 1)
				{
					result.Top = Parsers.ParseInt(parts[1], 0);
				}
				if (parts.Length > 2)
				{
					result.Right = Parsers.ParseInt(parts[2], 0);
				}
				if (parts.Length > 3)
				{
					result.Bottom = Parsers.ParseInt(parts[3], 0);
				}
			}
			return result;
		}

		public override void Draw(Graphics g, StylePropertiesEditor control)
		{
			StringFormat size_f = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };
			Rectangle widthRect = new Rectangle(EditorBounds.X, EditorBounds.Y, EditorBounds.Width, EditorBounds.Height);
			g.DrawString(PaddingToString(paddingValue), control.ValueFont, Brushes.Black, widthRect, size_f);
		}

		public override object GetValue()
		{
			return paddingValue;
		}

		public override int GetAmountSetterValue()
		{
			// Returns the smallest of the four sides, which is the same baseline SetAmount uses.
			return Math.Min(Math.Min(paddingValue.Left, paddingValue.Right), Math.Min(paddingValue.Top, paddingValue.Bottom));
		}

		public override string SetAmount(double value)
		{
			// Every side shifts by the same amount so that the smallest one becomes the new value.
			// For example, (2,5,2,5) with SetAmount(6.9) gives a diff of 6-2=4, producing
			// (6,9,6,9) and the string "6, 9".
			int oldMin = Math.Min(Math.Min(paddingValue.Left, paddingValue.Right), Math.Min(paddingValue.Top, paddingValue.Bottom));
			int diff = (int)value - oldMin;
			SetValue(new Padding(paddingValue.Left + diff, paddingValue.Top + diff, paddingValue.Right + diff, paddingValue.Bottom + diff));
			return GetStringValue();
		}

		public override string GetStringValue()
		{
			return PaddingToString(paddingValue);
		}

		private string PaddingToString(Padding paddingValue)
		{
			// Equal sides collapse to one number, for example "5".
			if (paddingValue.Left == paddingValue.Right && paddingValue.Top == paddingValue.Bottom && paddingValue.Left == paddingValue.Top)
			{
				return paddingValue.Left.ToString();
			}
			// Symmetric pairs collapse to "horizontal, vertical", for example "4, 8", which
			// matches the two-value form that ParseValueFromString reads.
			if (paddingValue.Left == paddingValue.Right && paddingValue.Top == paddingValue.Bottom && paddingValue.Left != paddingValue.Top)
			{
				return paddingValue.Left.ToString() + ", " + paddingValue.Top.ToString();
			}
			// Otherwise all four sides are written in Left, Top, Right, Bottom order.
			return paddingValue.Left + ", " + paddingValue.Top + ", " + paddingValue.Right + ", " + paddingValue.Bottom;
		}

		public override void Calculate()
		{
			base.Calculate();
			// The text area takes the left half of the row. The visual area runs from 4 pixels
			// past it to 2 pixels before the right edge.
			TextEditorBounds = new Rectangle(EditorBounds.X, EditorBounds.Y, EditorBounds.Width / 2, EditorBounds.Height);
			VisualEditorBounds = new Rectangle(TextEditorBounds.Right + 4, EditorBounds.Y, EditorBounds.Right - TextEditorBounds.Right - 6, EditorBounds.Height);
		}
	}
}
