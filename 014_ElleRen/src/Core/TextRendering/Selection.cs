/*
 * Tracks a text selection in a FormattedText as two indices. selectionFrom is the anchor and
 * selectionTo is the end that Draw passes to the renderer as the cursor. The start is the smaller
 * index and the length is their absolute difference. Alongside it sit a selected inline object, a
 * nested selection and a list of selected object parts, each raising its own event when changed.
 * ChangeTarget must run before SelectAll, Draw or any setter that clamps, because those
 * dereference target and associatedRenderer.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Core.TextRendering
{
	public class Selection
	{
		private FormattedText target;
		private TextRenderer associatedRenderer;

		public FormattedText Target
		{
			get { return target; }
		}

		public TextRenderer AssociatedRenderer
		{
			get { return associatedRenderer; }
		}

		private int selectionFrom;
		/// <summary>
		/// Raises SelectionChanged only when the value actually changes. Unlike SelectionLength and
		/// SelectionStart, it does not clamp to the target's length.
		/// </summary>
		public int SelectionFrom
		{
			get { return selectionFrom; }
			set
			{
				if (selectionFrom != value)
				{
					selectionFrom = value;
					this.OnSelectionChanged(EventArgs.Empty);
				}
			}
		}

		private int selectionTo;
		public int SelectionTo
		{
			get { return selectionTo; }
			set
			{
				if (selectionTo != value)
				{
					selectionTo = value;
					this.OnSelectionChanged(EventArgs.Empty);
				}
			}
		}

		public int SelectionLength
		{
			get { return Math.Abs(selectionFrom - selectionTo); }
			set
			{
				// When from is below to, from is kept and to is moved; otherwise, including when
				// the two are equal, to is kept and from is moved. Example: from 8, to 3, length 2
				// gives from 5. Both ends are then clamped to 0..target.Length.
				if (SelectionLength != value)
				{
					if (selectionFrom < selectionTo)
					{
						selectionTo = selectionFrom + value;
					}
					else
					{
						selectionFrom = selectionTo + value;
					}

					//Make sure the values are ok
					if (selectionFrom < 0) { selectionFrom = 0; }
					if (selectionFrom > target.Length) { selectionFrom = target.Length; }

					if (selectionTo < 0) { selectionTo = 0; }
					if (selectionTo > target.Length) { selectionTo = target.Length; }

					//Notify
					this.OnSelectionChanged(EventArgs.Empty);
				}
			}
		}

		public int SelectionStart
		{
			get { return Math.Min(selectionFrom, selectionTo); }
			set
			{
				// Moves both ends by the same amount, keeping length and direction. Example: from
				// 2, to 6, start 4 gives from 4, to 8. If target.Length is 7, to is clamped to 7
				// and the length shrinks to 3.
				if (SelectionStart != value)
				{
					if (selectionFrom < selectionTo)
					{
						int length = SelectionLength;
						selectionFrom = value;
						selectionTo = selectionFrom + length;
					}
					else
					{
						int length = SelectionLength;
						selectionTo = value;
						selectionFrom = selectionTo + length;
					}

					//Make sure the values are ok
					if (selectionFrom < 0) { selectionFrom = 0; }
					if (selectionFrom > target.Length) { selectionFrom = target.Length; }

					if (selectionTo < 0) { selectionTo = 0; }
					if (selectionTo > target.Length) { selectionTo = target.Length; }

					//Notify
					this.OnSelectionChanged(EventArgs.Empty);
				}
			}
		}

		public int SelectionEnd
		{
			get { return SelectionStart + SelectionLength; }
		}

		private NestedSelection nestedSelection;
		public NestedSelection NestedSelection
		{
			get { return nestedSelection; }
			set
			{
				if (nestedSelection != value)
				{
					nestedSelection = value;
					this.OnNestedSelectionChanged(EventArgs.Empty);
				}
			}
		}

		private InlineObject selectedObject;
		public InlineObject SelectedObject
		{
			get { return selectedObject; }
			set
			{
				if (selectedObject != value)
				{
					// Switching objects drops the nested selection and object parts first. The
					// nested field is cleared directly, so NestedSelectionChanged is not raised
					// for it.
					ClearSelectedParts();
					this.selectedObject = value;
					this.OnSelectedObjectChanged(new InlineObjectEventArgs(selectedObject));
				}
			}
		}

		private List<IObjectPartSelection> selectedObjectParts = new List<IObjectPartSelection>();
		public List<IObjectPartSelection> SelectedObjectParts
		{
			get { return this.selectedObjectParts; }
		}

		public Selection()
		{
		}

		


		public event SelectionChangedEventHandler SelectionChanged;
		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e);
			}
		}

		public event SelectedObjectChangedEventHandler SelectedObjectChanged;
		protected virtual void OnSelectedObjectChanged(InlineObjectEventArgs e)
		{
			if (SelectedObjectChanged != null)
			{
				SelectedObjectChanged(this, e);
			}
		}

		public event NestedSelectionChangedEventHandler NestedSelectionChanged;
		protected virtual void OnNestedSelectionChanged(EventArgs e)
		{
			if (NestedSelectionChanged != null)
			{
				NestedSelectionChanged(this, e);
			}
		}

		/// <summary>
		/// A null target is ignored, and the previous target and renderer stay. Both indices are
		/// reset to 0 without raising SelectionChanged.
		/// </summary>
		public void ChangeTarget(FormattedText target, TextRenderer associatedRenderer)
		{
			if (target == null)
			{
				return;
			}
			this.target = target;
			this.associatedRenderer = associatedRenderer;
			selectionFrom = 0;
			selectionTo = 0;
		}

		/// <summary>
		/// These overloads assign the indices without clamping and raise SelectionChanged even when
		/// nothing changed.
		/// </summary>
		public void Set(int selectionFrom, int selectionTo)
		{
			this.selectionFrom = selectionFrom;
			this.selectionTo = selectionTo;

			this.OnSelectionChanged(EventArgs.Empty);
		}

		public void Set(int cursorPosition)
		{
			this.selectionFrom = cursorPosition;
			this.selectionTo = cursorPosition;

			this.OnSelectionChanged(EventArgs.Empty);
		}

		public void Set(InlineObject selectedObject, NestedSelection nestedSelection, int selectionFrom, int selectionTo)
		{
			// The SelectedObject setter clears the nested selection, so NestedSelection must be
			// assigned after it; the other order would lose the nested selection.
			this.SelectedObject = selectedObject;
			this.NestedSelection = nestedSelection;
			this.selectionFrom = selectionFrom;
			this.selectionTo = selectionTo;

			this.OnSelectionChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Selects the whole target but raises no SelectionChanged event.
		/// </summary>
		public void SelectAll()
		{
			selectionFrom = 0;
			selectionTo = target.Length;
		}

		public void Draw(Graphics graphics, Rectangle clipBounds, TextRenderer mainRenderer)
		{
			// The renderer's cursor follows selectionTo, the moving end, not the start.
			this.associatedRenderer.CursorIndex = selectionTo;
			this.associatedRenderer.SelectionStart = this.SelectionStart;
			this.associatedRenderer.SelectionLength = this.SelectionLength;

			// Selected object parts take the place of the text selection highlight when any exist.
			if (this.selectedObjectParts != null && this.selectedObjectParts.Count > 0)
			{
				mainRenderer.DrawObjectPartSelection(graphics, this.selectedObjectParts);
			}
			else
			{
				this.associatedRenderer.DrawSelection(graphics, clipBounds);
			}
		}

		public void ClearSelectedParts()
		{
			this.nestedSelection = null;
			this.selectedObjectParts.Clear();
		}

		public void SelectObjectParts(params IObjectPartSelection[] parts)
		{
			if (parts != null && parts.Length > 0)
			{
				// Both indices go to -1 through their setters, outside the 0..Length range, and
				// each setter raises SelectionChanged if its value changed.
				this.SelectionFrom = -1;
				this.SelectionTo = -1;
			}
			this.selectedObjectParts.Clear();
			this.selectedObjectParts.AddRange(parts);
		}

		public void AddObjectPartsToSelection(params IObjectPartSelection[] parts)
		{
			// Adds to the current parts without clearing them and leaves the text indices as they
			// are.
			this.selectedObjectParts.AddRange(parts);
		}
	}
}
