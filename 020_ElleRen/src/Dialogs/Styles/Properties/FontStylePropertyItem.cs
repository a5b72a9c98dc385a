/*
 * Edits a Font-valued style property. It shows a sample of the font, the font's name and size, and
 * four toggle buttons at the right edge for bold, italic, underline and strikeout. Calculate must
 * run before Draw, MouseMove and Click, because they read the button bounds it sets. MouseMove
 * records the button under the pointer in hoverButton. Click then either toggles that button's
 * style bit or, when no button is hovered, opens the font dialog. Each change is passed to
 * SetValue as a new Font built from selectedFont.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using ElleRen.Properties;
using ElleRen.Utils;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class FontStylePropertyItem : StylePropertyItem
	{
		/// <summary>
		/// Static, so every instance shares these four images, assigned once when the type is
		/// initialized.
		/// </summary>
		private static Image boldImage = Resources.Bold;
		private static Image italicImage = Resources.Italic;
		private static Image underlineImage = Resources.Underline;
		private static Image strikeoutImage = global::ElleRen.Properties.Resources.Strikethrough;

		private StylePropertyButton boldButton;
		private StylePropertyButton italicButton;
		private StylePropertyButton underlineButton;
		private StylePropertyButton strikeoutButton;

		/// <summary>
		/// Holds the buttons in left-to-right order. MouseMove hit-tests them and Draw paints them
		/// in this order.
		/// </summary>
		private List<StylePropertyButton> buttons = new List<StylePropertyButton>();

		/// <summary>
		/// The button under the pointer, or null. MouseMove sets it, MouseLeave clears it, and
		/// Click and Draw read it.
		/// </summary>
		private StylePropertyButton hoverButton;

		private Font selectedFont;
		public Font SelectedFont
		{
			get
			{
				return selectedFont;
			}
			set
			{
				selectedFont = value;
			}
		}

		/// <summary>
		/// Width and height of each button in pixels. With the 25-pixel step in Calculate, this
		/// leaves a 3-pixel gap between buttons.
		/// </summary>
		private static int buttonSize = 22;

		public FontStylePropertyItem(StylePropertyType type, string name, Font defaultFont)
			: base(type, name)
		{
			selectedFont = defaultFont;
			InitializeButtons();
		}

		private void InitializeButtons()
		{
			// Clearing first keeps the list at four entries if this ever runs again.
			buttons.Clear();

			boldButton = new StylePropertyButton { Image = boldImage, Text = "Bold" };
			buttons.Add(boldButton);

			italicButton = new StylePropertyButton { Image = italicImage, Text = "Italic" };
			buttons.Add(italicButton);

			underlineButton = new StylePropertyButton { Image = underlineImage, Text = "Underline" };
			buttons.Add(underlineButton);

			strikeoutButton = new StylePropertyButton { Image = strikeoutImage, Text = "Strikeout" };
			buttons.Add(strikeoutButton);
		}

		public override void Calculate()
		{
			// The buttons sit at Right-100, -75, -50 and -25 and are centred vertically. For
			// example, Right=300, Y=10 and Height=30 put bold at (200, 14) and strikeout at (275,
			// 14), each 22 pixels square.
			boldButton.Bounds = new Rectangle(EditorBounds.Right - 100, EditorBounds.Y + (EditorBounds.Height - buttonSize) / 2, buttonSize, buttonSize);
			italicButton.Bounds = new Rectangle(EditorBounds.Right - 75, EditorBounds.Y + (EditorBounds.Height - buttonSize) / 2, buttonSize, buttonSize);
			underlineButton.Bounds = new Rectangle(EditorBounds.Right - 50, EditorBounds.Y + (EditorBounds.Height - buttonSize) / 2, buttonSize, buttonSize);
			strikeoutButton.Bounds = new Rectangle(EditorBounds.Right - 25, EditorBounds.Y + (EditorBounds.Height - buttonSize) / 2, buttonSize, buttonSize);
		}

		protected override void SetAndValidateValue(object value)
		{
			selectedFont = (Font)value;
		}

		public override bool Click(Control control, Point location)
		{
			// A click on a hovered button toggles that style. A click anywhere else in the item
			// opens the font dialog.
			if (hoverButton != null)
			{
				UseButton();
			}
			else
			{
				Font result = DialogUtils.ShowFontDialog(selectedFont);
				// A null result leaves the current font untouched.
				if (result != null)
				{
					SetValue(result);
				}
			}
			return true;
		}

		private void UseButton()
		{
			// Stays null for strikeout, or when hoverButton matches no button, so the final
			// SetValue block is skipped in those cases.
			FontStyle? style = null;
			if (hoverButton == boldButton)
			{
				if (selectedFont.Bold)
				{
					style = selectedFont.Style & (~FontStyle.Bold);
				}
				else
				{
					style = selectedFont.Style | FontStyle.Bold;
				}
			}
			else if (hoverButton == italicButton)
			{
				if (selectedFont.Italic)
				{
					style = selectedFont.Style & (~FontStyle.Italic);
				}
				else
				{
					style = selectedFont.Style | FontStyle.Italic;
				}
			}
			else if (hoverButton == underlineButton)
			{
				if (selectedFont.Underline)
				{
					style = selectedFont.Style & (~FontStyle.Underline);
				}
				else
				{
					style = selectedFont.Style | FontStyle.Underline;
				}
			}
			else if (hoverButton == strikeoutButton)
			{
				// Strikeout builds and sets the new font here directly, without
				// FontUtils.GetAvailableStyle.
				if (selectedFont.Strikeout)
				{
					SetValue(new Font(selectedFont, selectedFont.Style & (~FontStyle.Strikeout)));
				}
				else
				{
					SetValue(new Font(selectedFont, selectedFont.Style | FontStyle.Strikeout));
				}
			}

			if (style != null)
			{
				// The toggled style goes through FontUtils.GetAvailableStyle for the current
				// family before the new Font is built.
				SetValue(new Font(selectedFont, FontUtils.GetAvailableStyle(selectedFont.FontFamily, (FontStyle)style)));
			}
		}

		public override void Draw(Graphics g, StylePropertiesEditor control)
		{
			StringFormat valueFormat = new StringFormat { LineAlignment = StringAlignment.Far, Alignment = StringAlignment.Near };
			StringFormat namePlaceFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };

			// A 40x20 sample box at the left edge, vertically centred in the editor area.
			Rectangle fontRect = new Rectangle(EditorBounds.X, EditorBounds.Y + (EditorBounds.Height - 20) / 2, 40, 20);
			g.FillRectangle(Brushes.White, fontRect);
			// The clip is saved and restored so that a large font is cut off at the box instead of
			// spilling over the name text.
			Region originalClip = g.Clip;
			g.SetClip(fontRect);
			// With LineAlignment Far, the text is anchored at the bottom-left corner, so its
			// baseline sits on the box's bottom edge.
			g.DrawString("Abc", selectedFont, Brushes.Black, fontRect.X, fontRect.Bottom, valueFormat);
			g.Clip = originalClip;
			g.DrawRectangle(Pens.Gray, fontRect);

			// Starts 5 pixels past the sample box and ends 100 pixels before the right edge, which
			// leaves room for the four buttons. The text reads like "Arial, 12".
			Rectangle textPlaceRect = new Rectangle(EditorBounds.X + 45, EditorBounds.Y, EditorBounds.Width - 145, EditorBounds.Height);
			g.DrawString((selectedFont.Name + ", " + selectedFont.Size.ToString()), control.ValueFont, Brushes.Black, textPlaceRect, namePlaceFormat);

			// Active styles get a selection background, drawn before the hover highlight and the
			// images so that both paint over it.
			if (selectedFont.Bold)
			{
				ApplicationRenderer.GetRenderer(g).DrawButtonSelection(g, boldButton.Bounds);
			}
			if (selectedFont.Italic)
			{
				ApplicationRenderer.GetRenderer(g).DrawButtonSelection(g, italicButton.Bounds);
			}
			if (selectedFont.Underline)
			{
				ApplicationRenderer.GetRenderer(g).DrawButtonSelection(g, underlineButton.Bounds);
			}
			if (selectedFont.Strikeout)
			{
				ApplicationRenderer.GetRenderer(g).DrawButtonSelection(g, strikeoutButton.Bounds);
			}

			foreach (StylePropertyButton button in buttons)
			{
				if (hoverButton == button)
				{
					ApplicationRenderer.GetRenderer(g).DrawButtonHover(g, button.Bounds);
				}
				// The image is drawn after any hover highlight so that it stays on top.
				DrawingUtils.DrawRatioImage(g, button.Image, button.Bounds, false);
			}
		}

		public override bool MouseMove(Control control, Point location)
		{
			// Reset first so that moving off all buttons clears the hover. The loop takes the
			// first button whose bounds contain the point.
			hoverButton = null;
			foreach (StylePropertyButton b in buttons)
			{
				if (b.Bounds.Contains(location))
				{
					hoverButton = b;
					break;
				}
			}
			return true;
		}

		public override bool MouseLeave(Control control)
		{
			hoverButton = null;
			// Clears the hover so a later click outside the buttons opens the font dialog.
			return base.MouseLeave(control);
		}

		public override object GetValue()
		{
			return selectedFont;
		}
	}
}
