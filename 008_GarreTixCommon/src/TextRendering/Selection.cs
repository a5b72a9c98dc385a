/*
 * Tracks the current text selection in a formatted text as two ends, from and to, which may be in
 * either order. It also holds an optionally selected inline object, a nested selection inside that
 * object, and selected object parts. Property setters raise change events only when a value
 * actually changes, while the Set overloads always raise SelectionChanged. ChangeTarget must bind
 * a target before the length, start or SelectAll members are used, because these read
 * target.Length. Draw passes the caret and range to the associated renderer, then draws either the
 * object-part selection or the text selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.TextRendering
{
    public class Selection
    {
        private List<IObjectPartSelection> selectedObjectParts = new List<IObjectPartSelection>();
        private FormattedText target;
        private TextRenderer associatedRenderer;
        /// <summary>
        /// selectionFrom is the anchor and selectionTo is the caret. From can be larger than To for
        /// a backward selection, and Draw uses selectionTo as the cursor index.
        /// </summary>
        private int selectionFrom;
        private int selectionTo;
        private NestedSelection nestedSelection;
        private InlineObject selectedObject;

        #region Properties

        public FormattedText Target
        {
            get { return target; }
        }

        public TextRenderer AssociatedRenderer
        {
            get { return associatedRenderer; }
        }

        public int SelectionFrom
        {
            get { return selectionFrom; }
            set
            {
                if (selectionFrom != value)
                {
                    selectionFrom = value;
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        public int SelectionTo
        {
            get { return selectionTo; }
            set
            {
                if (selectionTo != value)
                {
                    selectionTo = value;
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Moves only the caret-side end and keeps the lower end fixed, then clamps both ends to
        /// 0..target.Length. For example, from=10 and to=4 with the length set to 3 gives
        /// from=4+3=7. Both ends are clamped before the single change event fires.
        /// </summary>
        public int SelectionLength
        {
            get { return Math.Abs(selectionFrom - selectionTo); }
            set
            {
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
                    if (selectionFrom < 0)
                    {
                        selectionFrom = 0;
                    }
                    if (selectionFrom > target.Length)
                    {
                        selectionFrom = target.Length;
                    }
                    if (selectionTo < 0)
                    {
                        selectionTo = 0;
                    }
                    if (selectionTo > target.Length)
                    {
                        selectionTo = target.Length;
                    }
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Moves the whole range to the new start and keeps its length and direction. For example,
        /// from=2 and to=6 with the start set to 5 gives from=5 and to=9. With a target of length
        /// 8, to is then clamped to 8, which shortens the selection.
        /// </summary>
        public int SelectionStart
        {
            get { return Math.Min(selectionFrom, selectionTo); }
            set
            {
                if (SelectionStart != value)
                {
                    if (selectionFrom < selectionTo)
                    {
                        int diff = SelectionLength;
                        selectionFrom = value;
                        selectionTo = selectionFrom + diff;
                    }
                    else
                    {
                        int diff = SelectionLength;
                        selectionTo = value;
                        selectionFrom = selectionTo + diff;
                    }
                    if (selectionFrom < 0)
                    {
                        selectionFrom = 0;
                    }
                    if (selectionFrom > target.Length)
                    {
                        selectionFrom = target.Length;
                    }
                    if (selectionTo < 0)
                    {
                        selectionTo = 0;
                    }
                    if (selectionTo > target.Length)
                    {
                        selectionTo = target.Length;
                    }
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Derived from Start and Length, so it always lies at or after SelectionStart.
        /// </summary>
        public int SelectionEnd
        {
            get { return SelectionStart + SelectionLength; }
        }

        public NestedSelection NestedSelection
        {
            get { return nestedSelection; }
            set
            {
                if (nestedSelection != value)
                {
                    nestedSelection = value;
                    OnNestedSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Changing the object first clears the nested selection and any selected parts, so old
        /// parts never carry over to a different object. Setting the same object again leaves them
        /// untouched.
        /// </summary>
        public InlineObject SelectedObject
        {
            get { return selectedObject; }
            set
            {
                if (selectedObject != value)
                {
                    ClearSelectedParts();
                    selectedObject = value;
                    OnSelectedObjectChanged(new InlineObjectEventArgs(selectedObject));
                }
            }
        }

        public List<IObjectPartSelection> SelectedObjectParts
        {
            get { return selectedObjectParts; }
        }

        #endregion Properties

        #region Constructors

        public Selection()
        {
        }

        /// <summary>
        /// Copies the list of parts into a new list but shares the part objects themselves. The
        /// nested selection is cloned, while the target and renderer are shared with the source.
        /// </summary>
        public Selection(Selection selection)
        {
            this.selectedObject = selection.selectedObject;
            this.selectedObjectParts = new List<IObjectPartSelection>(selection.selectedObjectParts);
            this.selectionFrom = selection.selectionFrom;
            this.selectionTo = selection.selectionTo;
            this.associatedRenderer = selection.associatedRenderer;
            this.nestedSelection = (selection.nestedSelection == null ? null : selection.nestedSelection.Clone());
            this.target = selection.target;
        }

        #endregion Constructors

        #region Events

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

        #endregion Events

        #region Methods

        /// <summary>
        /// A null target is ignored and the previous state is kept. Otherwise both ends reset to 0
        /// without raising SelectionChanged.
        /// </summary>
        public void ChangeTarget(FormattedText target, TextRenderer associatedRenderer)
        {
            if (target == null)
            {
                return;
            }
            this.target = target;
            this.associatedRenderer = associatedRenderer;
            this.selectionFrom = 0;
            this.selectionTo = 0;
        }

        public void Set(int selectionFrom, int selectionTo)
        {
            this.selectionFrom = selectionFrom;
            this.selectionTo = selectionTo;
            OnSelectionChanged(EventArgs.Empty);
        }

        public void Set(int cursorPosition)
        {
            this.selectionFrom = cursorPosition;
            this.selectionTo = cursorPosition;
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// SelectedObject is assigned before NestedSelection because changing the object clears the
        /// nested selection. Reversing these two lines would wipe out the nested selection just
        /// passed in.
        /// </summary>
        public void Set(InlineObject selectedObject, NestedSelection nestedSelection, int selectionFrom, int selectionTo)
        {
            this.SelectedObject = selectedObject;
            this.NestedSelection = nestedSelection;
            this.selectionFrom = selectionFrom;
            this.selectionTo = selectionTo;
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Sets both ends directly, so no SelectionChanged event is raised here.
        /// </summary>
        public void SelectAll()
        {
            selectionFrom = 0;
            selectionTo = target.Length;
        }

        /// <summary>
        /// The renderer always gets the caret and range. If any object parts are selected, only
        /// they are drawn, through mainRenderer, and the text selection is skipped.
        /// </summary>
        public void Draw(Graphics graphics, Rectangle clipBounds, TextRenderer mainRenderer)
        {
            associatedRenderer.CursorIndex = selectionTo;
            associatedRenderer.SelectionStart = this.SelectionStart;
            associatedRenderer.SelectionLength = this.SelectionLength;
            if (selectedObjectParts != null && selectedObjectParts.Count > 0)
            {
                mainRenderer.DrawObjectPartSelection(graphics, selectedObjectParts);
                return;
            }
            associatedRenderer.DrawSelection(graphics, clipBounds);
        }

        public void ClearSelectedParts()
        {
            nestedSelection = null;
            selectedObjectParts.Clear();
        }

        /// <summary>
        /// A non-empty set of parts moves both text ends to -1 through the properties, which can
        /// raise SelectionChanged up to twice. The parts then replace the current list.
        /// </summary>
        public void SelectObjectParts(params IObjectPartSelection[] parts)
        {
            if (parts != null && parts.Length > 0)
            {
                SelectionFrom = -1;
                SelectionTo = -1;
            }
            selectedObjectParts.Clear();
            selectedObjectParts.AddRange(parts);
        }

        /// <summary>
        /// Appends without clearing and leaves the text selection untouched.
        /// </summary>
        public void AddObjectPartsToSelection(params IObjectPartSelection[] parts)
        {
            selectedObjectParts.AddRange(parts);
        }

        #endregion Methods
    }
}
