/*
 * A borderless suggestion popup that draws auto-complete items as a scrollable list of
 * fixed-height rows, each with an icon, a caption and a gray description. ShowAutoComplete creates
 * or reuses the form stored on the target, filters and ranks the items, then refreshes the layout.
 * The scroll bar's value is the pixel offset that painting, hit testing and keyboard moves all
 * subtract from row positions. hoverIndex is both the mouse hover and the keyboard selection, so
 * Confirm takes whichever row was last hovered or moved to and hands it to the target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using GarreTix.Common.Gui.Scrollable;
using ElleRen.Core;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Drawing;

namespace GarreTix.Controls.AdvancedAutoComplete
{
	public class AutoCompleteForm : Form, IGlobalScrollable
	{
		private IAutoCompleteTarget autoCompleteTarget;
		/// <summary>
		/// Static, so the list is shared by every instance of this form, and each ShowAutoComplete
		/// call replaces it for all of them.
		/// </summary>
		private static List<AutoCompleteItem> displayedItems;
		/// <summary>
		/// Index into displayedItems, or -1 when the mouse is over no row; MoveBy clamps it into
		/// range.
		/// </summary>
		private int hoverIndex;
		private int itemHeight = 35;
		private int maximumItems = 50;
		private System.ComponentModel.IContainer components;
		private VScrollBar scrollBar;

		public IAutoCompleteTarget AutoCompleteTarget
		{
			get { return autoCompleteTarget; }
		}

		public int ItemHeight
		{
			get { return itemHeight; }
			set { itemHeight = value; }
		}

		public int MaximumItems
		{
			get { return maximumItems; }
			set { maximumItems = value; }
		}

		public AutoCompleteForm(IAutoCompleteTarget autoCompleteTarget)
		{
			InitializeComponent();

			this.autoCompleteTarget = autoCompleteTarget;
			// Clearing Selectable keeps the popup from taking focus, so typing stays in the target
			// control.
			SetStyle(ControlStyles.Selectable, false);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams p = base.CreateParams;
				// Extra window style bits are ORed onto the base style rather than replacing it.
				p.ExStyle = p.ExStyle | 0x08000000 | 0x0080;
				return p;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// This one window message is answered with a fixed result and not passed to the base
			// handler.
			if (m.Msg == 0x0021)
			{
				m.Result = (IntPtr)3;
				return;
			}
			base.WndProc(ref m);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Application.AddMessageFilter(new PopupWindowHelperMessageFilter(this, null));
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			UpdateLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawItems(e);
		}

		private void DrawItems(PaintEventArgs e)
		{
			// Rows under the top and bottom edges bound the painted range; -1 from either edge
			// falls back to the whole list.
			int firstIndex = GetItemIndexAt(new Point(0, 0));
			if (firstIndex == -1) firstIndex = 0;
			int lastIndex = GetItemIndexAt(new Point(0, Height));
			if (lastIndex == -1) lastIndex = displayedItems.Count;
			// One extra row is added for a partly visible last row, capped at Count.
			lastIndex = Math.Min(displayedItems.Count, lastIndex + 1);

			// The hover background is painted before the rows so the text draws on top of it.
			if (hoverIndex >= 0 && hoverIndex < displayedItems.Count)
			{
				Rectangle hoverRectangle = GetItemBounds(hoverIndex);
				DrawHoverItem(e.Graphics, hoverRectangle);
			}

			for (int i = firstIndex; i < lastIndex; i++)
			{
				DrawItem(e.Graphics, i);
			}
		}

		public void DrawHoverItem(Graphics g, Rectangle bounds)
		{
			ApplicationRenderer.DrawListHover(g, bounds);
		}

		private void DrawItem(Graphics g, int index)
		{
			AutoCompleteItem item = displayedItems[index];

			var itemBounds = GetItemBounds(index);
			// With a height of 35, the icon is a 31x31 square at (2,2). Caption and description
			// start at x=35 and each take the top or bottom 17 pixels.
			var imageBounds = new Rectangle(itemBounds.X + 2, itemBounds.Y + 2, itemBounds.Height - 4, itemBounds.Height - 4);
			var captionBounds = new Rectangle(itemBounds.X + itemBounds.Height, itemBounds.Y, itemBounds.Width - itemBounds.Height, itemBounds.Height / 2);
			var descriptionBounds = new Rectangle(itemBounds.X + itemBounds.Height, itemBounds.Y + itemBounds.Height / 2, itemBounds.Width - itemBounds.Height, itemBounds.Height / 2);

			if (item.Image != null)
			{
				using (var bitmap = item.Image.GetBitmap(imageBounds.Size, (int)g.DpiX))
					g.DrawImage(bitmap, imageBounds);
			}
			var sf = new StringFormat()
				{
					LineAlignment = StringAlignment.Center,
					Alignment = StringAlignment.Near,
					FormatFlags = StringFormatFlags.NoWrap,
				};
			g.DrawString(item.Caption, this.Font, SystemBrushes.WindowText, captionBounds, sf);
			g.DrawString(item.Description, this.Font, Brushes.Gray, descriptionBounds, sf);
		}

		private Rectangle GetItemBounds(int index)
		{
			// Rows are stacked from y=0 and shifted up by the scroll value; out-of-range indexes
			// give Rectangle.Empty.
			if (index >= 0 && index < displayedItems.Count)
				return new Rectangle(0, index * itemHeight - scrollBar.Value, ClientSize.Width - 1, itemHeight);
			else
				return Rectangle.Empty;
		}

		private int GetItemIndexAt(Point location)
		{
			// Example: with itemHeight 35, scroll value 50 and Y 30, (30+50)/35 = 2, the third
			// row.
			int index = (location.Y + scrollBar.Value) / itemHeight;
			if (index >= 0 && index < displayedItems.Count)
				return index;
			else
				return -1;
		}

		private void Calculate(Graphics g)
		{
			if (displayedItems != null)
			{
				// The scroll range is the total list height in pixels: 20 rows × 35 = 700.
				scrollBar.Maximum = displayedItems.Count * itemHeight;
				scrollBar.LargeChange = ClientSize.Height;
				scrollBar.SmallChange = itemHeight;
				// The bar is shown only when content is taller than the client area, for example
				// 700 > 262.
				scrollBar.Visible = scrollBar.Maximum > scrollBar.LargeChange;
			}
		}

		private void scrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			UpdateLayout();
			Invalidate();
			Update();
		}

		private void scrollBar_ValueChanged(object sender, EventArgs e)
		{
			UpdateLayout();
			Invalidate();
			Update();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			ScrollMessageFilter.Instance.EnterControl(this);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			ScrollMessageFilter.Instance.LeaveControl(this);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// The old and new hover rows are both repainted, inflated by 4 pixels so the hover
			// border is fully cleared.
			if (hoverIndex != -1)
				Invalidate(DrawingUtils.InflateRectangle(GetItemBounds(hoverIndex), 4));

			hoverIndex = GetItemIndexAt(e.Location);

			if (hoverIndex != -1)
				Invalidate(DrawingUtils.InflateRectangle(GetItemBounds(hoverIndex), 4));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			Confirm();
		}

		private void UpdateLayout()
		{
			// Calculate takes a Graphics object, so a 1x1 bitmap provides one when no paint event
			// is running.
			var image = new Bitmap(1, 1);
			Calculate(Graphics.FromImage(image));
			image.Dispose();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			UpdateLayout();
		}

		public void UpdateContent()
		{
			UpdateLayout();
			Invalidate();
		}

		public void ProcessMouseWheel(MouseEventArgs e)
		{
			ControlUtils.DoSystemMouseWheelScroll(scrollBar, e);
		}

		/// <summary>
		/// Confirm selection of the currently hovered item
		/// </summary>
		public void Confirm()
		{
			if (hoverIndex >= 0 && hoverIndex < displayedItems.Count)
			{
				// The item is read before Close so the target receives it after the popup is gone.
				var item = displayedItems[hoverIndex];

				Close();
				AutoCompleteTarget.SelectedItem = item;
			}
		}

		/// <summary>
		/// Select next item
		/// </summary>
		public void SelectNext()
		{
			MoveBy(1);
		}

		private void MoveBy(int step)
		{
			// The index is clamped to 0..Count-1. With an empty list, the result is 0.
			hoverIndex = Math.Max(Math.Min(hoverIndex + step, displayedItems.Count - 1), 0);

			var itemBounds = GetItemBounds(hoverIndex);

			// When the selected row extends below the bottom, it scrolls just enough to align its
			// bottom edge with the form's height.
			if (itemBounds.Bottom > Height)
			{
				scrollBar.Value = Math.Max(Math.Min(scrollBar.Value + itemBounds.Y - Height + itemBounds.Height, scrollBar.Maximum), 0);
			}
			itemBounds = GetItemBounds(hoverIndex);
			// Bounds are recomputed after a possible scroll. A row above the top scrolls up by its
			// negative Y.
			if (itemBounds.Y < 0)
			{
				scrollBar.Value = Math.Max(scrollBar.Value + itemBounds.Y, 0);
			}
			Invalidate();
		}

		/// <summary>
		/// Select previous item
		/// </summary>
		public void SelectPrevious()
		{
			MoveBy(-1);
		}

		/// <summary>
		/// Select last visible item
		/// </summary>
		public void NextPage()
		{
			// A page is the number of whole rows in the form's height: 300/35 = 8.
			MoveBy(Height / itemHeight);
		}

		/// <summary>
		/// Select first visible item
		/// </summary>
		public void PreviousPage()
		{
			MoveBy(-(Height / itemHeight));
		}

		/// <summary>
		/// Show or update autocomplete suggestion form
		/// </summary>
		/// <param name="target">Control which will provide the suggestions</param>
		/// <param name="location">Suggestion window location</param>
		/// <param name="text">Filter text</param>
		public static void ShowAutoComplete(IAutoCompleteTarget target, Point location, string text, int maximumItems = 50)
		{
			//display autocomplete suggestion window
			if (target.AutoCompleteForm == null || target.AutoCompleteForm.IsDisposed)
				target.AutoCompleteForm = new AutoCompleteForm(target);

			// The field is set directly on the possibly reused instance, so each call can change
			// the cap.
			target.AutoCompleteForm.maximumItems = maximumItems;

			if (!target.AutoCompleteForm.Visible)
			{
				if (target is Control)
					target.AutoCompleteForm.Show(ControlUtils.FindParent<Form>((Control) target));
				else
					target.AutoCompleteForm.Show();
			}
			// The popup is always resized to 400x300 at the given location, including when it is
			// already visible.
			target.AutoCompleteForm.Bounds = new Rectangle(location.X, location.Y, 400, 300);

			// Input that is empty or only whitespace gives an empty list and no suggestions.
			text = text.Trim();
			if (text.Length > 0)
			{
				// A case-insensitive substring match against either the caption or the
				// description. Items from the extra sources are appended without this filter.
				displayedItems = target.AllItems.Where(x => x.Caption.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1 || x.Description.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1).ToList();
				foreach (var source in target.AutoCompleteSources)
				{
					displayedItems.AddRange(source.GetItems(text));
				}
				// Everything is sorted by Priority, highest first, and then cut to the cap.
				displayedItems = displayedItems.OrderByDescending(x => x.Priority).Take(target.AutoCompleteForm.maximumItems).ToList();
			}
			else
			{
				displayedItems = new List<AutoCompleteItem>();
			}

			target.AutoCompleteForm.UpdateContent();
			// hoverIndex is reset after UpdateContent, so the first row is selected for the next
			// Confirm or move.
			target.AutoCompleteForm.hoverIndex = 0;
		}

		/// <summary>
		/// Process keys needed by the autocomplete suggestion form (arrows, esc)
		/// </summary>
		public static bool ProcessKeys(IAutoCompleteTarget target, Keys keyData)
		{
			// Each key returns true only if the popup is displayed and the key was consumed.
			// Otherwise the caller handles it normally.
			if (keyData == Keys.Escape)
			{
				if (target.AutoCompleteDisplayed)
				{
					target.AutoCompleteForm.Hide();
					return true;
				}
				return false;
			}

			// Enter and Tab both confirm the current row; keyData is compared exactly, so keys
			// with modifiers fall through to false.
			if (keyData == Keys.Enter || keyData == Keys.Tab)
			{
				if (target.AutoCompleteDisplayed)
				{
					target.AutoCompleteForm.Confirm();
					return true;
				}
				return false;
			}

			if (keyData == Keys.Down)
			{
				if (target.AutoCompleteDisplayed)
				{
					target.AutoCompleteForm.SelectNext();
					return true;
				}
				return false;
			}

			if (keyData == Keys.Up)
			{
				if (target.AutoCompleteDisplayed)
				{
					target.AutoCompleteForm.SelectPrevious();
					return true;
				}
				return false;
			}

			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.scrollBar = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// scrollBar
			// 
			this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.scrollBar.Location = new System.Drawing.Point(267, 0);
			this.scrollBar.Name = "scrollBar";
			this.scrollBar.Size = new System.Drawing.Size(17, 262);
			this.scrollBar.TabIndex = 0;
			this.scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBar_Scroll);
			this.scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
			// 
			// AutoCompleteForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.ControlBox = false;
			this.Controls.Add(this.scrollBar);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoCompleteForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);

		}
	}
}
