/*
 * Edits a float line-width property. The editor row has three areas: a preview box on the left,
 * the rounded number beside it, and a visual editor area to the right. Calculate lays out these
 * areas, and Draw paints the number and a black bar whose height follows the width. Click opens a
 * line-width popup whose change event feeds SetValue, while the editor is told through
 * NotifyTarget when the popup opens and closes.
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
using GarreTix.Controls.MultiValuePicker;
using PopupWindow = ElleRen.Controls.LineWidthMenu.PopupWindow;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	public class LineWidthStylePropertyItem : StylePropertyItem
	{
		private float lineWidth;
		public float LineWidth
		{
			get
			{
				return lineWidth;
			}
			set
			{
				lineWidth = value;
			}
		}

		public override bool IsValueSetting
		{
			get
			{
				return true;
			}
		}

		public LineWidthStylePropertyItem(StylePropertyType type, string name, float lineWidth) :
			base(type, name)
		{
			this.lineWidth = lineWidth;
		}

		protected override void SetAndValidateValue(object value)
		{
			// The value is converted through its string form with float.Parse, so a boxed float or
			// a numeric string both work, and a null value throws.
			lineWidth = float.Parse(value.ToString());
		}

		public override void Draw(Graphics g, StylePropertiesEditor control)
		{
			StringFormat size_f = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };

			// The width is rounded to two decimals for display only. For example, 1.256 is shown
			// as "1.26".
			g.DrawString(Math.Round(lineWidth, 2).ToString(), control.ValueFont, Brushes.Black, TextEditorBounds, size_f);

			// The bar height is the width capped at the preview height and truncated to int, and
			// the bar is centred vertically. For example, 3.7 in a 20-pixel box gives a 3-pixel
			// bar at offset 8, and a width below 1 draws no bar.
			g.FillRectangle(Brushes.Black, new Rectangle(PreviewBounds.X, PreviewBounds.Y + (PreviewBounds.Height - (int)Math.Min(lineWidth, PreviewBounds.Height)) / 2, 
				PreviewBounds.Width, (int)Math.Min(lineWidth, PreviewBounds.Height)));
			g.DrawRectangle(Pens.Gray, PreviewBounds);
		}

		public override void Calculate()
		{
			base.Calculate();
			TextEditorBounds = new Rectangle(EditorBounds.X + 45, EditorBounds.Y, 40, EditorBounds.Height);
			// Runs from 4 pixels past the text area to 2 pixels before the right edge. For
			// example, X=100 and Width=200 give text 145–185 and a visual area from 189, 109
			// pixels wide.
			VisualEditorBounds = new Rectangle(TextEditorBounds.Right + 4, EditorBounds.Y, EditorBounds.Right - TextEditorBounds.Right - 6, EditorBounds.Height);
			PreviewBounds = new Rectangle(EditorBounds.X, EditorBounds.Y + (EditorBounds.Height - 20) / 2, 40, 20);
		}

		public override bool Click(Control control, Point location)
		{
			// A new popup and its handlers are created on every click.
			PopupWindow popup = new PopupWindow(new LineWidthPopup());
			popup.LineWidthChanged += new LineWidthChangedHandler(popupWindow_LineWidthChanged);
			NotifyTarget.NotifyOpenContextMenu();
			popup.Show(control, EditorBounds.X, EditorBounds.Bottom);

			popup.Closing += popupWindow_Closing;
			return true;
		}

		void popupWindow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			// A close caused by focus leaving the application or by a click outside the popup
			// reports true. Every other close reason reports false.
			if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
			{
				NotifyTarget.NotifyClosingContextMenu(true);
			}
			else
			{
				NotifyTarget.NotifyClosingContextMenu(false);
			}
		}

		private void popupWindow_LineWidthChanged(object sender, LineWidthChangeArgs e)
		{
			SetValue(e.LineWidth);
		}

		public override object GetValue()
		{
			return lineWidth;
		}
	}
}
