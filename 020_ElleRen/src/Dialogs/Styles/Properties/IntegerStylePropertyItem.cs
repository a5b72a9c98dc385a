/*
 * Edits an integer style property, shown as plain text across the whole editor area. Values arrive
 * either through SetAndValidateValue or through ParseValueFromString from text input.
 */
#region Using directives
using System;
using System.Drawing;
using ElleRen.Controls.LineWidthMenu;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Drawing;
using GarreTix.Controls;
using GarreTix.Common.Utils;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	public class IntegerStylePropertyItem : StylePropertyItem
	{
		private int intValue;
		public int IntValue
		{
			get
			{
				return intValue;
			}
			set
			{
				intValue = value;
			}
		}

		public override bool IsValueSetting
		{
			get
			{
				return true;
			}
		}

		public IntegerStylePropertyItem(StylePropertyType type, string name, int value)
			: base(type, name)
		{
			intValue = value;
		}

		protected override void SetAndValidateValue(object value)
		{
			// Convert.ToInt32 accepts numeric strings and boxed numbers. For example, "12" becomes
			// 12 and 2.7 becomes 3, and a midpoint such as 2.5 rounds to even, giving 2. A
			// non-numeric string throws FormatException.
			intValue = Convert.ToInt32(value);
		}

		public override void Draw(Graphics g, StylePropertiesEditor control)
		{
			StringFormat size_f = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };
			Rectangle widthRect = new Rectangle(EditorBounds.X, EditorBounds.Y, EditorBounds.Width, EditorBounds.Height);
			// The value is drawn left-aligned and vertically centred in the editor area.
			g.DrawString(IntValue.ToString(), control.ValueFont, Brushes.Black, widthRect, size_f);
		}

		public override object GetValue()
		{
			return intValue;
		}

		public override object ParseValueFromString(string value)
		{
			// Parsing is delegated to Parsers.ParseInt, with 0 as its second argument.
			return Parsers.ParseInt(value, 0);
		}
	}
}
