/*
 * Static WinForms helpers for several jobs: walking control trees and menu items, finding the
 * focused or active control through nested containers, sizing button images, and word-wise
 * Ctrl+Backspace/Ctrl+Delete editing for TextBox and ComboBox. They also compute mouse-wheel
 * scroll amounts and convert between CheckState and bool?. The tree walks recurse depth-first and
 * list a parent before its descendants. The wheel helpers split into an amount calculation and an
 * apply step that clamps the scroll bar value. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Scrollable;

namespace GarreTix.Common.Gui.Utils
{
	public static partial class ControlUtils
	{
		/// <summary>
		/// Pre-order, depth-first: each control is followed by all its descendants before the next
		/// sibling; an empty collection yields an empty list.
		/// </summary>
		public static List<Control> GetAllControls(IList controls)
		{
			var allControls = new List<Control>();
			foreach (Control c in controls)
			{
				allControls.Add(c);
				var children = GetAllControls(c.Controls);
				allControls.AddRange(children);
			}
			return allControls;
		}

		/// <summary>
		/// Lazily yields the ToolStripMenuItems in the strip and its drop-downs in pre-order; items
		/// of other types are skipped together with anything beneath them.
		/// </summary>
		public static IEnumerable<ToolStripMenuItem> EnumerateAllToolStripMenuItems(ToolStrip toolStrip)
		{
			var items = toolStrip.Items;
			foreach (var item in items)
			{
				if (item is ToolStripMenuItem)
				{
					yield return (ToolStripMenuItem)item;
					foreach (var submenu in EnumerateAllToolStripMenuItems((ToolStripMenuItem)item))
					{
						yield return submenu;
					}
				}
			}
		}

		private static IEnumerable<ToolStripMenuItem> EnumerateAllToolStripMenuItems(ToolStripMenuItem toolStripMenuItem)
		{
			var dropDownItems = toolStripMenuItem.DropDownItems;
			foreach (var item in dropDownItems)
			{
				if (item is ToolStripMenuItem subMenu)
				{
					yield return subMenu;
					// Below the first drop-down level this calls the list-building helper, so
					// deeper levels are gathered eagerly at that point rather than yielded one by
					// one.
					foreach (var submenu in GetAllToolStripMenuItems((ToolStripMenuItem)item))
					{
						yield return submenu;
					}
				}
			}
		}

		public static void EnhanceButtonImage(Button button)
		{
			// The target size is the button size less 8 pixels in each dimension (4 per side),
			// e.g. a 40x30 button gets a 32x22 image; only the rectangle's size is used.
			var rect = new Rectangle(4, 4, button.Width - 8, button.Height - 8);
			Bitmap bitmap = DrawingUtils.ResizeImage(button.Image, rect.Size, true);
			button.Image = bitmap;
		}

		/// <summary>
		/// Same sizing as EnhanceButtonImage, but the source image comes from the caller instead of
		/// the button.
		/// </summary>
		public static void SetButtonImage(Button button, Image image)
		{
			var rect = new Rectangle(4, 4, button.Width - 8, button.Height - 8);
			Bitmap bitmap = DrawingUtils.ResizeImage(image, rect.Size, true);
			button.Image = bitmap;
		}

		public static void SetButtonImage(ToolStripButton button, Image image)
		{
			var rect = new Rectangle(4, 4, button.Width - 8, button.Height - 8);
			Bitmap bitmap = DrawingUtils.ResizeImage(image, rect.Size, true);
			button.Image = bitmap;
		}

		/// <summary>
		/// Counts ancestors: a control with no parent returns 0, a control placed directly on a
		/// parentless form returns 1.
		/// </summary>
		public static int GetNestingLevel(Control control)
		{
			var containerControl = control.Parent;
			int nestingLevel = 0;

			while (containerControl != null)
			{
				containerControl = containerControl.Parent;
				++nestingLevel;
			}

			return nestingLevel;
		}

		/// <summary>
		/// Eager counterpart of EnumerateAllToolStripMenuItems, returning the same items in the
		/// same order as a list.
		/// </summary>
		public static List<ToolStripMenuItem> GetAllToolStripMenuItems(ToolStrip toolStrip)
		{
			var list = new List<ToolStripMenuItem>();
			foreach (var item in toolStrip.Items)
			{
				if (item is ToolStripMenuItem)
				{
					list.Add((ToolStripMenuItem)item);
					list.AddRange(GetAllToolStripMenuItems((ToolStripMenuItem)item));
				}
			}
			return list;
		}

		private static IEnumerable<ToolStripMenuItem> GetAllToolStripMenuItems(ToolStripMenuItem toolStripMenuItem)
		{
			var list = new List<ToolStripMenuItem>();
			foreach (var item2 in toolStripMenuItem.DropDownItems)
			{
				if (item2 is ToolStripMenuItem)
				{
					list.Add((ToolStripMenuItem)item2);
					list.AddRange(GetAllToolStripMenuItems((ToolStripMenuItem)item2));
				}
			}
			return list;
		}

		/// <summary>
		/// Builds a 16x16 swatch filled with the color and framed by a one-pixel black border from
		/// 0 to 15, then assigns it as the button image.
		/// </summary>
		public static void SetColorBitmap(this ToolStripSplitButton button, Color color)
		{
			var image = new Bitmap(16, 16);
			Graphics graphics = Graphics.FromImage(image);
			graphics.Clear(color);
			graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, 15, 15));
			// Disposing the Graphics releases only the drawing context; the bitmap stays alive as
			// the button image.
			graphics.Dispose();
			button.Image = image;
		}

		/// <summary>
		/// Follows the ActiveControl chain through nested ContainerControls and matches the exact
		/// runtime type only, so a subclass of type does not count; GetActiveControl below accepts
		/// subclasses.
		/// </summary>
		public static bool IsActiveControl(Control control, Type type)
		{
			if (control is ContainerControl container)
			{
				Control activeControl = container.ActiveControl;
				if (activeControl != null && activeControl.GetType() == type)
				{
					return true;
				}
				// Descends only when the active control is itself a container; otherwise the chain
				// ends and false is returned.
				if (activeControl is ContainerControl)
				{
					return IsActiveControl(activeControl, type);
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first control on the ActiveControl chain whose type is type or derives from
		/// it, or null when the chain ends without a match or control is not a ContainerControl.
		/// </summary>
		public static Control GetActiveControl(Control control, Type type)
		{
			if (control is ContainerControl container)
			{
				Control activeControl = container.ActiveControl;
				if (activeControl != null)
				{
					if (type.IsAssignableFrom(activeControl.GetType()))
					{
						return activeControl;
					}
					else if (activeControl is ContainerControl)
					{
						return GetActiveControl(activeControl, type);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same search, matching when any of types is assignable from the active control's type; an
		/// empty array never matches.
		/// </summary>
		public static Control GetActiveControl(Control control, Type[] types)
		{
			if (control is ContainerControl container)
			{
				Control activeControl = container.ActiveControl;
				if (activeControl != null)
				{
					if (types.Any(t => t.IsAssignableFrom(activeControl.GetType())))
					{
						return activeControl;
					}
					else if (activeControl is ContainerControl)
					{
						return GetActiveControl(activeControl, types);
					}
				}
			}
			return null;
		}

		public static bool IsInLastLine(TextBox textBox)
		{
			// Compares the line of the last character with the line holding the caret's line
			// start, so it is true when the caret sits on the final line.
			return textBox.GetLineFromCharIndex(textBox.Text.Length - 1) == textBox.GetLineFromCharIndex(textBox.GetFirstCharIndexOfCurrentLine());
		}

		public static bool IsInFirstLine(TextBox textBox)
		{
			return textBox.GetFirstCharIndexOfCurrentLine() == 0;
		}

		/// <summary>
		/// KeyDown handler: Ctrl+Backspace deletes back to the previous space or line break,
		/// Ctrl+Delete deletes forward past the next space. Both key combinations are suppressed
		/// even when the sender is neither a TextBox nor a ComboBox.
		/// </summary>
		public static void ProcessControlBackspaceKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == (Keys.Back | Keys.Control))
			{
				e.SuppressKeyPress = true;
				e.Handled = true;

				int lastSpace;
				int position;

				if (sender is TextBox textBox)
				{
					if (textBox.SelectionStart == 0)
					{
						return;
					}
					// Searching starts at the character just before the caret.
					lastSpace = textBox.SelectionStart - 1;
					// find last char
					int lastCharReturn = textBox.Text.LastIndexOf("\r\n", lastSpace);
					int lastCharSpace = textBox.Text.LastIndexOf(' ', lastSpace);
					// The later of the last CR/LF and the last space marks where deletion starts,
					// and that separator is removed too: "ab cd" with the caret at 5 finds the
					// space at 2 and leaves "ab".
					position = Math.Max(lastCharReturn, lastCharSpace);
					// With no separator before the caret, or one at index 0, everything before the
					// caret is removed: "abc" with the caret at 2 becomes "c".
					if (position <= 0)
					{
						textBox.Text = textBox.Text.Substring(textBox.SelectionStart);
						return;
					}
					// Spaces directly before the separator are removed as well.
					while (position > 0 && textBox.Text.Substring(position - 1, 1) == " ")
					{
						// if multiple spaces, get rid of those
						position--;
					}
					textBox.Text = textBox.Text.Substring(0, position) + textBox.Text.Substring(textBox.SelectionStart);
					// Setting Text moves the caret, so it is put back at the cut point.
					textBox.SelectionStart = position;
				}
				else if (sender is ComboBox comboBox)
				{
					if (comboBox.SelectionStart == 0)
					{
						return;
					}
					// Same algorithm as the TextBox branch, applied to the combo box's editable
					// text.
					lastSpace = comboBox.SelectionStart - 1;
					// find last char
					int lastCharReturn = comboBox.Text.LastIndexOf("\r\n", lastSpace);
					int lastCharSpace = comboBox.Text.LastIndexOf(' ', lastSpace);
					position = Math.Max(lastCharReturn, lastCharSpace);
					if (position <= 0)
					{
						comboBox.Text = comboBox.Text.Substring(comboBox.SelectionStart);
						return;
					}
					while (position > 0 && comboBox.Text.Substring(position - 1, 1) == " ")
					{
						// if multiple spaces, get rid of those
						position--;
					}
					comboBox.Text = comboBox.Text.Substring(0, position) + comboBox.Text.Substring(comboBox.SelectionStart);
					comboBox.SelectionStart = position;
				}
			}
			else if (e.KeyData == (Keys.Delete | Keys.Control))
			{
				e.SuppressKeyPress = true;
				e.Handled = true;

				if (sender is TextBox textBox)
				{
					if (textBox.SelectionStart == textBox.TextLength)
					{
						return;
					}
					int selectionStart = textBox.SelectionStart;
					// Without a CR/LF ahead, the end of text is the limit.
					int nextReturn = textBox.Text.IndexOf("\r\n", selectionStart);
					if (nextReturn == -1)
					{
						nextReturn = textBox.Text.Length;
					}
					// Index just past the next space, capped at the last index; with no space
					// IndexOf gives -1, so this becomes 0.
					int nextSpace = Math.Min(textBox.Text.IndexOf(' ', selectionStart) + 1, textBox.Text.Length - 1);
					if (nextSpace == 0)
					{
						nextReturn = textBox.Text.Length;
					}
					int minChopPosition = Math.Min(nextReturn, nextSpace);
					// With no space ahead minChopPosition is 0, so everything from the caret to
					// the end goes: "abc" with the caret at 1 becomes "a".
					if (minChopPosition <= 0)
					{
						textBox.Text = textBox.Text.Substring(0, textBox.SelectionStart);
						return;
					}
					if (minChopPosition < textBox.Text.Length)
					{
						// Extends the cut over further spaces that follow; "ab cd" with the caret
						// at 0 gives cut point 3 and leaves "cd".
						while (minChopPosition + 1 < textBox.TextLength)
						{
							if (textBox.Text.Substring(minChopPosition + 1, 1) != " ")
							{
								break;
							}
							minChopPosition++;
							if (minChopPosition == 0)
							{
								break;
							}
						}
						int selStart = textBox.SelectionStart;
						// Setting Text moves the caret, so the original position is restored.
						textBox.Text = textBox.Text.Substring(0, textBox.SelectionStart) + textBox.Text.Substring(minChopPosition);
						textBox.SelectionStart = selStart;
					}
				}
				else if (sender is ComboBox comboBox)
				{
					if (comboBox.SelectionStart == comboBox.Text.Length)
					{
						return;
					}
					// Same algorithm as the TextBox branch, for the combo box.
					int selectionStart = comboBox.SelectionStart;
					int nextReturn = comboBox.Text.IndexOf("\r\n", selectionStart);
					if (nextReturn == -1)
					{
						nextReturn = comboBox.Text.Length;
					}
					int nextSpace = Math.Min(comboBox.Text.IndexOf(' ', selectionStart) + 1, comboBox.Text.Length - 1);
					if (nextSpace == 0)
					{
						nextReturn = comboBox.Text.Length;
					}
					int minChopPosition = Math.Min(nextReturn, nextSpace);
					if (minChopPosition <= 0)
					{
						comboBox.Text = comboBox.Text.Substring(0, comboBox.SelectionStart);
						return;
					}
					if (minChopPosition < comboBox.Text.Length)
					{
						while (minChopPosition + 1 < comboBox.Text.Length)
						{
							if (comboBox.Text.Substring(minChopPosition + 1, 1) != " ")
							{
								break;
							}
							minChopPosition++;
							if (minChopPosition == 0)
							{
								break;
							}
						}
						int selStart = comboBox.SelectionStart;
						comboBox.Text = comboBox.Text.Substring(0, comboBox.SelectionStart) + comboBox.Text.Substring(minChopPosition);
						comboBox.SelectionStart = selStart;
					}
				}
			}
		}

		/// <summary>
		/// True when the control's form is the active top-level form, or is an MDI child that is
		/// its parent's active child while that MDI parent is the active form; a control without a
		/// parent form gives false.
		/// </summary>
		public static bool IsInActiveForm(this ContainerControl control)
		{
			return control.ParentForm != null
				&& (
					(control.ParentForm.MdiParent == null && Form.ActiveForm == control.ParentForm)
					|| (control.ParentForm.MdiParent != null && control.ParentForm.MdiParent.ActiveMdiChild == control.ParentForm && control.ParentForm.MdiParent == Form.ActiveForm)
				);
		}

		public static void ShowScrollbarForLongText(TextBox textBox)
		{
			// Measures the wrapped text height at the box's width with unbounded height, and shows
			// a vertical scroll bar only when that height exceeds the box.
			var textSize = TextRenderer.MeasureText(textBox.Text, textBox.Font, new Size(textBox.Width, Int32.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
			try
			{
				// A Win32Exception from changing ScrollBars is ignored, leaving the previous
				// setting.
				textBox.ScrollBars = textSize.Height > textBox.Height ? ScrollBars.Vertical : ScrollBars.None;
			}
			catch (Win32Exception) { }
		}

		/// <summary>
		/// Wheel up (positive Delta) gives a negative amount. With a positive lines setting the
		/// amount is SmallChange times lines, and positive amounts are capped at LargeChange:
		/// SmallChange 5, 3 lines and LargeChange 10 give +10 down but -15 up. A setting of zero or
		/// less scrolls one LargeChange.
		/// </summary>
		public static int GetSystemMouseWheelScrollAmount(ScrollBar scrollBar, MouseEventArgs e)
		{
			int delta = 0;
			var mouseWheelScrollLines = SystemInformation.MouseWheelScrollLines;
			if (mouseWheelScrollLines > 0)
			{
				if (e.Delta > 0)
				{
					delta = -scrollBar.SmallChange * (int)mouseWheelScrollLines;
				}
				else
				{
					delta = scrollBar.SmallChange * (int)mouseWheelScrollLines;
				}
				delta = Math.Min(delta, scrollBar.LargeChange);
			}
			else
			{
				if (e.Delta > 0)
				{
					delta = -scrollBar.LargeChange;
				}
				else
				{
					delta = scrollBar.LargeChange;
				}
			}
			return delta;
		}

		/// <summary>
		/// Wraps the WinForms scroll bar in the IScrollBar adapter so one clamping overload serves
		/// both kinds.
		/// </summary>
		public static void DoSystemMouseWheelScroll(ScrollBar scrollBar, MouseEventArgs e)
		{
			DoSystemMouseWheelScroll(new WinFormScrollbar(scrollBar), e);
		}

		public static void DoSystemMouseWheelScroll(IScrollBar scrollBar, MouseEventArgs e)
		{
			int delta = GetSystemMouseWheelScrollAmount(scrollBar, e);

			// Clamps to Minimum..Maximum-LargeChange+1, the highest value the bar reaches by
			// scrolling; Minimum 0, Maximum 100 and LargeChange 10 keep it within 0..91. The inner
			// Max keeps the upper bound at least Minimum when LargeChange exceeds the range.
			scrollBar.Value = Math.Min(
				Math.Max(
					scrollBar.Value + delta,
					scrollBar.Minimum
				),
				Math.Max(
					scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Minimum
				)
			);
		}

		/// <summary>
		/// Same computation as the ScrollBar overload above, for IScrollBar.
		/// </summary>
		public static int GetSystemMouseWheelScrollAmount(IScrollBar scrollBar, MouseEventArgs e)
		{
			int delta = 0;
			var mouseWheelScrollLines = SystemInformation.MouseWheelScrollLines;
			if (mouseWheelScrollLines > 0)
			{
				if (e.Delta > 0)
				{
					delta = -scrollBar.SmallChange * (int)mouseWheelScrollLines;
				}
				else
				{
					delta = scrollBar.SmallChange * (int)mouseWheelScrollLines;
				}
				delta = Math.Min(delta, scrollBar.LargeChange);
			}
			else
			{
				if (e.Delta > 0)
				{
					delta = -scrollBar.LargeChange;
				}
				else
				{
					delta = scrollBar.LargeChange;
				}
			}
			return delta;
		}

		/// <summary>
		/// Depth-first search returning the first control whose Name equals name, checking root
		/// itself first; null when nothing matches.
		/// </summary>
		public static Control FindControlByName(Control root, string name)
		{
			if (root.Name == name)
			{
				return root;
			}

			foreach (Control c in root.Controls)
			{
				if (c.Name == name)
				{
					return c;
				}
				else
				{
					Control result;
					if ((result = FindControlByName(c, name)) != null)
					{
						return result;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// True when FindParent finds an enclosing ToolStripDropDown.
		/// </summary>
		public static bool IsPlacedInDropDownControl(Control control)
		{
			return FindParent<ToolStripDropDown>(control) != null;
		}

		/// <summary>
		/// Follows ActiveControl through nested IContainerControl instances; a container with no
		/// active control is returned itself, and a non-container argument is returned unchanged.
		/// </summary>
		public static Control FindFocusedControl(Control control)
		{
			var container = control as IContainerControl;
			while (container != null)
			{
				control = container.ActiveControl;
				if (control == null)
				{
					return container as Control;
				}
				container = control as IContainerControl;
			}
			return control;
		}

		/// <summary>
		/// null maps to Indeterminate; CheckStateToBoolean below is its inverse.
		/// </summary>
		public static CheckState GetCheckState(bool? value)
		{
			if (value.HasValue)
			{
				return value.Value ? CheckState.Checked : CheckState.Unchecked;
			}
			return CheckState.Indeterminate;
		}

		public static bool? CheckStateToBoolean(CheckState value)
		{
			switch (value)
			{
				case CheckState.Checked:
					return true;
				case CheckState.Unchecked:
					return false;
				case CheckState.Indeterminate:
				default:
					return null;
			}
		}

		/// <summary>
		/// Removes every drop-down item after clearAfterItem, keeping the separator and everything
		/// before it; if the separator is not in the menu nothing is removed.
		/// </summary>
		public static void ClearDropDownMenuAfter(ToolStripMenuItem parentMenuItem, ToolStripSeparator clearAfterItem)
		{
			var itemsToDelete = new List<ToolStripItem>();
			bool startToDelete = false;
			foreach (ToolStripItem item in (parentMenuItem).DropDownItems)
			{
				if (item == clearAfterItem)
				{
					startToDelete = true;
				}
				else if (startToDelete)
				{
					itemsToDelete.Add(item);
				}
			}

			// Removal runs in a second pass because changing DropDownItems while enumerating it
			// would break the foreach.
			foreach (var item in itemsToDelete)
			{
				parentMenuItem.DropDownItems.Remove(item);
			}
		}

		/// <summary>
		/// Inserts text at the caret without replacing the selection, then restores the selection
		/// shifted past the insert: "abc" with "b" selected plus "XY" gives "aXYbc" with "b" still
		/// selected.
		/// </summary>
		public static void InsertAndEdit(this TextBox textBox, string text)
		{
			var start = textBox.SelectionStart;
			var length = textBox.SelectionLength;
			// Assigning Text resets the selection, which is why start and length are saved first.
			textBox.Text = textBox.Text.Insert(textBox.SelectionStart, text);
			textBox.Focus();
			textBox.Select(start + text.Length, length);
		}
	}
}
