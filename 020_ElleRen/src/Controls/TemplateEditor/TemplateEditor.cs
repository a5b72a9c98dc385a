/*
 * A scrollable editor control that shows template elements stacked vertically and lets the user
 * select, insert, drag, move, edit and delete them. A selection is either an element or the gap
 * after it (the "After" flags), and the mouse and arrow keys move between these positions. Every
 * change to the element lists or to the scroll position is followed by CalculateLayout, which
 * recomputes all Bounds offset by the scrollbar value. Painting, hit testing and AdjustView all
 * read those Bounds. Inline text editing overlays a hidden TextBox on the selected element and
 * writes the text back when editing is confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Controls.TemplateEditor.Elements;
using ElleRen.Forms.Templates.SourceCode;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using TemplateElement = ElleRen.Controls.TemplateEditor.Elements.TemplateElement;

namespace ElleRen.Controls.TemplateEditor
{
	public partial class TemplateEditor : UserControl
	{
		/// <summary>
		/// Top-level elements; nested ones live in container elements and reach this control
		/// through their Parent.
		/// </summary>
		private List<TemplateElement> elements = new List<TemplateElement>();

		private TemplateElement hoverElement;
		/// <summary>
		/// True when the cursor is in the gap after hoverElement rather than on it.
		/// </summary>
		private bool hoverAfter;

		private TemplateElement selectedElement;
		/// <summary>
		/// True when the selection is the insertion point after selectedElement rather than the
		/// element itself.
		/// </summary>
		private bool selectedAfter;

		private GraphicsContext context = new GraphicsContext();

		private Point startLocation;
		/// <summary>
		/// Set once the left button has moved more than 10 pixels from startLocation, and cleared
		/// on mouse down and on drop.
		/// </summary>
		private bool startDragging;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<TemplateElement> Elements
		{
			get { return elements; }
			set
			{
				elements = value;
				CalculateLayout();
				SetScrollbars();
			}
		}

		public TemplateElement SelectedElement
		{
			get { return selectedElement; }
			set { selectedElement = value; }
		}

		public bool SelectedAfter
		{
			get { return selectedAfter; }
			set { selectedAfter = value; }
		}

		public TemplateEditor()
		{
			InitializeComponent();

			InitializeContext();

			contextMenuStrip.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultToolStripRenderer;
		}

		private void InitializeContext()
		{
			context.Font = new Font(SystemFonts.DefaultFont.Name, 10, FontStyle.Regular);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			CalculateLayout();
			SetScrollbars();
		}

		private void SetScrollbars()
		{
			if (elements.Count > 0)
			{
				int top = elements.First().Bounds.Top;
				int height = elements.Last().Bounds.Bottom - top;

				if (height > Height)
				{
					verticalScrollBar.Visible = true;

					// WinForms lets Value reach only Maximum − LargeChange + 1. For example, 500
					// pixels of content in a 327-pixel control can scroll up to 174 pixels. With
					// no elements the scrollbar is left as it is.
					verticalScrollBar.Maximum = height;
					verticalScrollBar.LargeChange = Height;
					verticalScrollBar.SmallChange = 10;
				}
				else
				{
					verticalScrollBar.Visible = false;
					verticalScrollBar.Value = 0;
					verticalScrollBar.Maximum = 0;
				}
			}
		}

		private void CalculateLayout()
		{
			// Bounds are in view coordinates. Example: with scroll value 40 and heights 20 and 30,
			// the elements sit at y −40 and −17, because each one is followed by a 3-pixel gap.
			int y = -verticalScrollBar.Value;
			int maxWidth = Width;
			foreach (TemplateElement element in elements)
			{
				element.CalculateLayout(0, y, maxWidth, context);
				y += element.Bounds.Height;
				y += 3;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width - 1, Height - 1));
			e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, Width - 1, Height - 1));

			// The selection and hover state go into the context so that each element's selection
			// drawing can highlight them.
			context.Selected = selectedElement;
			context.SelectedAfter = selectedAfter;
			context.Hover = hoverElement;
			context.HoverAfter = hoverAfter;
			
			Rectangle paintRectangle = new Rectangle(0, 0, Width - 1, Height - 1);

			foreach (TemplateElement element in elements)
			{
				if (paintRectangle.IntersectsWith(element.Bounds))
				{
					element.Draw(e.Graphics, context);
				}
			}

			// The dragged element is drawn a second time, last, so it stays on top at the cursor
			// position.
			if (startDragging && selectedElement != null)
			{
				selectedElement.Draw(e.Graphics, context);
			}
		}

		public void AddElement(TemplateElement element)
		{
			// Placement: with no selection, append at the end. With a gap selected, insert right
			// after the element in its own list. With a container selected, append inside it. With
			// any other element selected, insert before it in its own list.
			if (selectedElement == null)
			{
				elements.Add(element);
			}
			else
			{
				if (selectedAfter)
				{
					if (selectedElement.Parent == null)
					{
						int index = elements.IndexOf(selectedElement) + 1;
						elements.Insert(index, element);
					}
					else if (selectedElement.Parent is IContainerTemplateElement)
					{
						IContainerTemplateElement iContainer = (IContainerTemplateElement)selectedElement.Parent;

						int index = iContainer.Elements.IndexOf(selectedElement) + 1;
						iContainer.InsertElement(index, element);
					}
				}
				else
				{
					if (selectedElement is IContainerTemplateElement)
					{
						((IContainerTemplateElement)selectedElement).AddElement(element);
					}
					else
					{
						if (selectedElement.Parent == null)
						{
							int index = elements.IndexOf(selectedElement);
							elements.Insert(index, element);
						}
						else
						{
							IContainerTemplateElement iContainer = (IContainerTemplateElement)selectedElement.Parent;
							int index = iContainer.Elements.IndexOf(selectedElement);
							iContainer.InsertElement(index, element);
						}
					}
				}
			}

			CalculateLayout();
			SetScrollbars();

			// The new element becomes the selection and is scrolled into view. Refresh repaints at
			// once rather than waiting for the next paint.
			selectedElement = element;

			AdjustView();

			this.Refresh();
		}

		private void TemplateEditor_MouseMove(object sender, MouseEventArgs e)
		{
			hoverAfter = false;

			// A null result means the cursor is in a gap between elements, so the nearest element
			// above becomes the hover target in its "after" form.
			hoverElement = GetElement(e.Location);
			if (hoverElement == null)
			{
				hoverElement = GetSpaceAfterElement(e.Location);
				hoverAfter = true;
			}

			if (e.Button == MouseButtons.Left)
			{
				if (!startDragging)
				{
					if (MathUtils.GetPointDistance(startLocation, e.Location) > 10)
					{
						startDragging = true;
					}
				}

				// Only a selected element is dragged, not a selected gap. It is kept 5 pixels
				// below and right of the cursor and laid out again at that spot with its current
				// width.
				if (selectedElement != null && !selectedAfter && startDragging)
				{					
					selectedElement.Bounds = new Rectangle(new Point(e.X + 5, e.Y + 5), selectedElement.Bounds.Size);
					selectedElement.CalculateLayout(selectedElement.Bounds.X,
														selectedElement.Bounds.Y, 
														selectedElement.Bounds.Width, 
														context);
				}

				// Dragging within 20 pixels of the top or bottom edge scrolls by 20, clamped to
				// the scrollbar range. The ValueChanged handler then lays everything out again.
				if (e.Y < 20)
				{
					verticalScrollBar.Value = Math.Min(Math.Max(verticalScrollBar.Value - 20, verticalScrollBar.Minimum), verticalScrollBar.Maximum);
				}
				else if (e.Y > (Height - 20))
				{
					verticalScrollBar.Value = Math.Min(Math.Max(verticalScrollBar.Value + 20, verticalScrollBar.Minimum), verticalScrollBar.Maximum);
				}
			}

			this.Invalidate();
		}

		private TemplateElement GetElement(Point location)
		{
			foreach (TemplateElement element in elements)
			{
				// A 2-pixel margin at each end of an element, together with the 3-pixel gap
				// between elements, leaves a band about 7 pixels tall that hits no element.
				// Example: an element at 0–20 followed by one at 23: y = 21 matches neither.
				if ((element.Bounds.Y + 2) < location.Y)
				{
					if ((element.Bounds.Bottom - 2) > location.Y)
					{
						return element.GetElement(location);
					}
				}
			}
			
			return null;
		}

		private TemplateElement GetSpaceAfterElement(Point location)
		{
			TemplateElement foundElement = null;
			foreach (TemplateElement element in elements)
			{
				// While dragging, the dragged element is skipped so it cannot be its own drop
				// target.
				if (!(startDragging && element == selectedElement))
				{
					// Returns the last element whose vertical midpoint is above the cursor, or
					// null if the cursor is above the first midpoint. The early return relies on
					// the list being ordered top to bottom.
					if ((element.Bounds.Y + element.Bounds.Height / 2) < location.Y)
					{
						foundElement = element;
					}
					else
					{
						return foundElement;
					}
				}
			}

			return foundElement;
		}


		private void TemplateEditor_MouseDown(object sender, MouseEventArgs e)
		{
			// A pending inline edit is committed first, so the text goes to the element being
			// edited before the selection changes.
			ConfirmEditing();

			selectedElement = hoverElement;
			selectedAfter = hoverAfter;

			startLocation = e.Location;
			startDragging = false;

			AdjustView();

			if (e.Button == MouseButtons.Right)
			{
				contextMenuStrip.Show(this, e.Location);
			}

			this.Invalidate();
		}

		private void TemplateEditor_MouseLeave(object sender, EventArgs e)
		{
			hoverElement = null;

			this.Invalidate();
		}

		private void verticalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			CalculateLayout();
			this.Invalidate();
		}

		private void verticalScrollBar_ValueChanged(object sender, EventArgs e)
		{
			CalculateLayout();
			this.Invalidate();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Arrow keys are handled here rather than in OnKeyDown so they move the selection
			// instead of being used for focus navigation.
			if (keyData == Keys.Down)
			{
				SelectNext();

				return true;
			}
			else if (keyData == Keys.Up)
			{
				SelectPrevious();

				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		private void SelectNext()
		{
			// Down steps from an element to its gap, then from the gap to the next sibling in the
			// same list. On the last sibling's gap the selection stays where it is.
			if (selectedElement != null)
			{
				if (selectedAfter)
				{
					if (selectedElement.Parent == null)
					{
						int selectedIndex = elements.IndexOf(selectedElement);

						if (selectedIndex + 1 < elements.Count)
						{
							selectedElement = elements[selectedIndex + 1];
							selectedAfter = false;
						}
					}
					else if (selectedElement.Parent is IContainerTemplateElement)
					{
						IContainerTemplateElement iContainer = (IContainerTemplateElement)selectedElement.Parent;

						int selectedIndex = iContainer.Elements.IndexOf(selectedElement);

						if (selectedIndex + 1 < iContainer.Elements.Count)
						{
							selectedElement = iContainer.Elements[selectedIndex + 1];
							selectedAfter = false;
						}
					}
				}
				else
				{
					selectedAfter = true;
				}
			}
			
			AdjustView();

			this.Invalidate();
		}

		private void SelectPrevious()
		{
			if (selectedElement == null)
			{
				return;
			}

			// Up is the reverse: from an element to the previous sibling's gap, and from a gap
			// back to its element.
			if (!selectedAfter)
			{
				if (selectedElement.Parent == null)
				{
					int selectedIndex = elements.IndexOf(selectedElement);

					if (selectedIndex - 1 >= 0)
					{
						selectedElement = elements[selectedIndex - 1];
						selectedAfter = true;
					}
				}
				else if (selectedElement.Parent is IContainerTemplateElement)
				{
					var iContainer = (IContainerTemplateElement)selectedElement.Parent;
					
					int selectedIndex = iContainer.Elements.IndexOf(selectedElement);

					if (selectedIndex - 1 >= 0)
					{
						selectedElement = iContainer.Elements[selectedIndex - 1];
						selectedAfter = true;
					}
				}
			}
			else
			{
				selectedAfter = false;
			}
		
			AdjustView();

			this.Invalidate();
		}

		public void AdjustView()
		{
			// Adjust scrollbars to match selected element
			if (selectedElement != null)
			{
				// Bounds are relative to the current scroll, so a negative Y is how far the
				// element sits above the view. Example: Y = −30 at value 100 gives 70. The bottom
				// case adds the overflow below the control's height.
				if (selectedElement.Bounds.Y < 0)
				{
					verticalScrollBar.Value = Math.Min(
														Math.Max(
														verticalScrollBar.Value + selectedElement.Bounds.Y,
														verticalScrollBar.Minimum),
														verticalScrollBar.Maximum);
				}
				else if (selectedElement.Bounds.Bottom > Height)
				{
					verticalScrollBar.Value = Math.Max(
														Math.Min(
														verticalScrollBar.Value + (selectedElement.Bounds.Bottom - Height),
														verticalScrollBar.Maximum),
														verticalScrollBar.Minimum);
				}
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			if (e.Delta < 0)
			{
				// Each wheel notch scrolls by four small changes, which is 40 pixels once
				// SetScrollbars has set SmallChange to 10.
				verticalScrollBar.Value = Math.Min(verticalScrollBar.Value + verticalScrollBar.SmallChange * 4, verticalScrollBar.Maximum);
			}
			else
			{
				verticalScrollBar.Value = Math.Max(verticalScrollBar.Value - verticalScrollBar.SmallChange * 4, 0);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.F2)
			{
				StartEditing();
			}
			else if (e.KeyCode == Keys.Delete)
			{
				DeleteSelectedElement();
			}
		}

		private void DeleteSelectedElement()
		{
			if (selectedElement != null)
			{
				// The two SelectNext calls step the selection off the element, first to its gap
				// and then to the next sibling, before the element is removed from the top-level
				// list.
				TemplateElement toDelete = selectedElement;
				SelectNext();
				SelectNext();

				elements.Remove(toDelete);
				UpdateContent();
			}
		}

		private void UpdateContent()
		{
			CalculateLayout();
			SetScrollbars();
		}

		public string GetSourceCode()
		{
			// Source text is built from the top-level elements only. Nested elements are reached
			// through their containers.
			TemplateBuilder builder = new TemplateBuilder(elements);

			return builder.Build();
		}

		private void TemplateEditor_DoubleClick(object sender, EventArgs e)
		{
			// Double-click edits only text and expression elements, and never when a gap is
			// selected.
			if (!selectedAfter)
			{
				if (selectedElement is TextTemplateElement || selectedElement is ExpressionTemplateElement)
				{
					StartEditing();
				}
			}
		}
		
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);

			ConfirmEditing();
		}

		private void StartEditing()
		{
			if (selectedElement == null)
			{
				return;
			}

			if (selectedElement is TextTemplateElement)
			{
				textBox.Text = ((TextTemplateElement)selectedElement).Text;
			}
			else if (selectedElement is ExpressionTemplateElement)
			{
				textBox.Text = ((ExpressionTemplateElement)selectedElement).Expression;
			}

			textBox.SelectAll();
			
			// The TextBox is placed exactly over the element's current view bounds, so it appears
			// in place of the element.
			textBox.Bounds = selectedElement.Bounds;

			textBox.Visible = true;

			textBox.Focus();
		}

		private void ConfirmEditing()
		{
			// A visible TextBox is the only sign that an edit is in progress.
			if (!textBox.Visible)
			{
				return;
			}

			textBox.Visible = false;

			if (selectedElement == null)
			{
				return;
			}

			if (selectedElement is TextTemplateElement)
			{
				((TextTemplateElement)selectedElement).Text = textBox.Text;
			}
			else if (selectedElement is ExpressionTemplateElement)
			{
				((ExpressionTemplateElement)selectedElement).Expression = textBox.Text;
			}
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				ConfirmEditing();
			}
		}


		private void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StartEditing();
		}

		private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (selectedElement == null)
			{
				return;
			}

			// Moves only within the top-level list. An element already at index 0 stays where it
			// is.
			int index = elements.IndexOf(selectedElement);
			if (index > 0)
			{
				elements.Remove(selectedElement);
				elements.Insert(index - 1, selectedElement);
				UpdateContent();
			}
		}

		private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (selectedElement == null)
			{
				return;
			}

			int index = elements.IndexOf(selectedElement);
			// Moves one slot down within the top-level list. The last element stays where it is.
			if (index < elements.Count - 1)
			{
				elements.Remove(selectedElement);
				elements.Insert(index + 1, selectedElement);
				UpdateContent();
			}
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (selectedElement == null)
			{
				return;
			}

			elements.Remove(selectedElement);
			UpdateContent();
		}

		private void TemplateEditor_MouseUp(object sender, MouseEventArgs e)
		{
			if (startDragging)
			{
				if (selectedElement != null && hoverElement != null)
				{
					if (hoverElement.Parent is IContainerTemplateElement)
					{
						IContainerTemplateElement container = (IContainerTemplateElement)hoverElement.Parent;
						// Example: container [A, B, C], drag A onto C. The target index 2 becomes
						// 1 because removing A shifts C up, leaving [B, C]. Dropping after C then
						// inserts at 2, giving [B, C, A]; dropping on C inserts at 1, giving [B,
						// A, C].
						int targetIndex = container.Elements.IndexOf(hoverElement);

						if (selectedElement.Parent == hoverElement.Parent)
						{
							if (container.Elements.IndexOf(selectedElement) < targetIndex)
							{
								targetIndex--;
							}
						}
						
						if (selectedElement.Parent == null)
						{
							elements.Remove(selectedElement);
						}
						else
						{
							((IContainerTemplateElement)selectedElement.Parent).RemoveElement(selectedElement);
						}
						
						if (hoverAfter)
						{
							container.InsertElement(targetIndex + 1, selectedElement);
						}
						else
						{
							container.InsertElement(targetIndex, selectedElement);
						}
						
					}
					else
					{
						// The top-level drop follows the same index adjustment as the container
						// case, using the control's own list.
						int targetIndex = elements.IndexOf(hoverElement);

						if (elements.IndexOf(selectedElement) < targetIndex)
						{
							targetIndex--;
						}

						if (selectedElement.Parent == null)
						{
							elements.Remove(selectedElement);
						}
						else
						{
							((IContainerTemplateElement)selectedElement.Parent).RemoveElement(selectedElement);
						}

						if (hoverAfter)
						{
							elements.Insert(targetIndex + 1, selectedElement);
						}
						else
						{
							elements.Insert(targetIndex, selectedElement);
						}
					}
				}

				// Layout puts the dragged element back into a slot in the list, replacing the
				// cursor-relative bounds it had while moving.
				CalculateLayout();

				startDragging = false;
			}
		}
	}
}
