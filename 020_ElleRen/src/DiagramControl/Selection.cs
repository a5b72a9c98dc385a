/*
 * Keeps the set of selected diagram elements for a canvas, plus a remembered primary element, a
 * lazily built group wrapping the selection, and a bounded undo/redo history of past selections.
 * Most mutators follow the same order: snapshot the current set as the "last" selection, change
 * the set, drop the cached group, then call OnSelectionChanged, which records history before
 * notifying listeners. Undo and Redo move whole snapshots between two stacks and replay them
 * through SelectElements with history recording switched off. BeginUpdate and EndUpdate let
 * callers batch several Add calls into one snapshot and one notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using System.Windows.Forms;
using ElleRen.Core;

namespace ElleRen.Core.Diagramming
{
    public partial class DiagramSelectionController
    {
        public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

        #region Events

        private SelectionChangedEventHandler SelectionChangedEvent;
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { SelectionChangedEvent += value; }
            remove { SelectionChangedEvent -= value; }
        }

        /// <summary>
        /// History is recorded before subscribers run, so handlers that read the history already
        /// see the new selection in it.
        /// </summary>
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            AddSelectionHistoryItem();
            if (SelectionChangedEvent != null)
                SelectionChangedEvent(this, e);
        }
        #endregion //Events

        #region Properties


        /// <summary>
        /// While true, selection changes still raise SelectionChanged but add nothing to the undo
        /// history; Undo and Redo set it around their own replay.
        /// </summary>
        public bool SuppressSelectionHistory
        {
            get
            {
                return suppressSelectionHistory;
            }
            set
            {
                suppressSelectionHistory = value;
            }
        }

        bool updating;
        CanvasProcessor owner;
        HashSet<IConcreteDiagramElement> lastSelectedElements;
        bool suppressSelectionHistory;
        List<HashSet<IConcreteDiagramElement>> selectionHistory = new List<HashSet<IConcreteDiagramElement>>();
        List<HashSet<IConcreteDiagramElement>> undoneSelections = new List<HashSet<IConcreteDiagramElement>>();

        HashSet<IConcreteDiagramElement> elements = new HashSet<IConcreteDiagramElement>();

        /// <summary>
        /// The private setter swaps in a whole new set and raises the before/after pair; most
        /// methods instead mutate the existing set in place.
        /// </summary>
        public HashSet<IConcreteDiagramElement> Elements
        {
            get { return elements; }
            private set
            {
                OnBeforeSelectionChanged(new EventArgs());
                elements = value;
                this.group = null;
                OnSelectionChanged(new EventArgs());
            }
        }

        ElementGroup group;
        /// <summary>
        /// Built on first read from the selection at that moment and cached; every method that
        /// changes the set resets the cache so the next read rebuilds it.
        /// </summary>
        public ElementGroup Group
        {
            get
            {
                if (group == null)
                {
                    group = new ElementGroup(owner.Project, "", true, Elements.ToList());
                }
                return group;
            }
        }

        IConcreteDiagramElement element;
        public IConcreteDiagramElement Element
        {
            // Returns the remembered primary element only while it is still in the set; otherwise
            // falls back to an arbitrary member (HashSet order), or null when nothing is selected.
            get
            {
                if (element != null && elements.Contains(element))
                    return element;
                else if (elements.Count > 0)
                    return elements.FirstOrDefault();
                else
                    return null;
            }
            // Replaces the whole selection with the single value, or with nothing if value is
            // null, and makes it the primary element.
            set
            {
                OnBeforeSelectionChanged(new EventArgs());
                PerformClear();
                element = value;
                if (value != null)
                {
                    elements.Add(value);
                }
                OnSelectionChanged(new EventArgs());
            }
        }

        public IModelElement ModelElement
        {
            get
            {
                return Element == null ? null : Element.ModelElement;
            }
        }
        #endregion //Properties
        #region Constructors
        public DiagramSelectionController(CanvasProcessor owner)
        {
            this.owner = owner;
        }
        #endregion //Constructors
        #region Methods
        /// <summary>
        /// Null is ignored. Inside BeginUpdate/EndUpdate no snapshot or notification happens here,
        /// so a batch of adds produces one history entry at EndUpdate.
        /// </summary>
        public void Add(IConcreteDiagramElement item)
        {
            if (item == null)
                return;
            if (!updating)
                OnBeforeSelectionChanged(new EventArgs());
            Elements.Add(item);
            group = null;
            if (!updating)
                OnSelectionChanged(new EventArgs());
        }
        /// <summary>
        /// Captures a copy of the set as it is before a change; LastSelectionIsSameAsCurrent
        /// compares against this copy.
        /// </summary>
        private void OnBeforeSelectionChanged(EventArgs eventArgs)
        {
            lastSelectedElements = new HashSet<IConcreteDiagramElement>(elements);
        }
        /// <summary>
        /// Empty selections are never recorded, and a set equal to the newest entry is skipped.
        /// Equality uses SequenceEqual, so it depends on the two sets enumerating in the same
        /// order. A new entry empties the redo stack when clearRedo is true, and the list keeps at
        /// most 20 entries by dropping the oldest.
        /// </summary>
        private void AddSelectionHistoryItem(bool clearRedo = true)
        {
            if (!suppressSelectionHistory && elements != null && elements.Count > 0)
            {
                if (selectionHistory.Count == 0 || !elements.SequenceEqual(selectionHistory.Last()))
                {
                    if (clearRedo)
                        undoneSelections.Clear();
                    selectionHistory.Add(new HashSet<IConcreteDiagramElement>(elements));
                    if (selectionHistory.Count > 20)
                        selectionHistory.RemoveAt(0);
                }
            }
        }
        /// <summary>
        /// The newest history entry is usually the current selection itself, so when it matches and
        /// more history exists a second entry is popped. Example: history [A, B] with B selected;
        /// Undo pops B, sees it equals the selection, pops A, leaves undone as [B, A] and selects
        /// A.
        /// </summary>
        public void Undo()
        {
            if (selectionHistory.Count > 0)
            {
                HashSet<IConcreteDiagramElement> item = selectionHistory[selectionHistory.Count - 1];
                selectionHistory.RemoveAt(selectionHistory.Count - 1);
                undoneSelections.Add(item);
                if (elements != null && selectionHistory.Count > 0 && item.SequenceEqual(elements))
                {
                    item = selectionHistory[selectionHistory.Count - 1];
                    selectionHistory.RemoveAt(selectionHistory.Count - 1);
                    undoneSelections.Add(item);
                }
                suppressSelectionHistory = true;
                SelectElements(item.ToList());
                suppressSelectionHistory = false;
            }
        }
        /// <summary>
        /// Mirrors Undo. Continuing the example: undone [B, A] with A selected; Redo pops A, sees
        /// it matches, pops B, leaves history as [A, B] and selects B.
        /// </summary>
        public void Redo()
        {
            if (undoneSelections.Count > 0)
            {
                HashSet<IConcreteDiagramElement> item = undoneSelections[undoneSelections.Count - 1];
                undoneSelections.RemoveAt(undoneSelections.Count - 1);
                selectionHistory.Add(item);
                if (elements != null && undoneSelections.Count > 0 && item.SequenceEqual(elements))
                {
                    item = undoneSelections[undoneSelections.Count - 1];
                    undoneSelections.RemoveAt(undoneSelections.Count - 1);
                    selectionHistory.Add(item);
                }
                // Replaying through SelectElements drops any element that is no longer in the
                // diagram, so a redone selection can be smaller than the one recorded.
                suppressSelectionHistory = true;
                SelectElements(item.ToList());
                suppressSelectionHistory = false;
            }
        }

        /// <summary>
        /// Unlike Add, there is no null check and no updating check, so a removal always snapshots
        /// and notifies.
        /// </summary>
        public void Remove(IConcreteDiagramElement item)
        {
            OnBeforeSelectionChanged(new EventArgs());
            Elements.Remove(item);
            group = null;
            OnSelectionChanged(new EventArgs());
        }
        public void Clear()
        {
            OnBeforeSelectionChanged(new EventArgs());
            PerformClear();
            OnSelectionChanged(new EventArgs());
        }
        /// <summary>
        /// Replaces the element and field sets with new ones rather than clearing them, so callers
        /// holding the old set keep their copy; the primary element field is left as it was.
        /// </summary>
        private void PerformClear()
        {
            group = null;
            elements = new HashSet<IConcreteDiagramElement>();
            fields = new HashSet<ElleRen.Core.DiagramItems.Fields.ConcreteField>();
        }
        /// <summary>
        /// Only non-null items that the diagram still contains are kept, so stale references from
        /// history or callers are filtered out here.
        /// </summary>
        public void SelectElements(List<IConcreteDiagramElement> items)
        {
            OnBeforeSelectionChanged(new EventArgs());
            PerformClear();
            foreach (var item in items)
                if (item != null)
                {
                    if (owner.Diagram.Contains(item, true))
                        Elements.Add(item);
                }
            OnSelectionChanged(new EventArgs());
        }
        public bool IsEmpty()
        {
            return (elements == null || elements.Count == 0);
        }
        public IConcreteDiagramElement GetAsSingleElement()
        {
            if (elements.Count != 1)
                return Group;
            else
                return Element;
        }
        /// <summary>
        /// The set is cleared before Add runs, so the snapshot Add takes is of the emptied set
        /// rather than the previous selection.
        /// </summary>
        public void SelectElement(IConcreteDiagramElement element)
        {
            PerformClear();
            Add(element);
        }
        public void SelectAllOfSameType()
        {
            if (Element != null)
                SelectAllOfSameType(Element.TypeName);
        }
        /// <summary>
        /// Matches by exact TypeName string against every element of the diagram, with no
        /// containment filter.
        /// </summary>
        public void SelectAllOfSameType(string typeName)
        {
            OnBeforeSelectionChanged(EventArgs.Empty);
            PerformClear();
            var availableElements = owner.Diagram.AllElements;
            foreach (var item in availableElements)
                if (item.TypeName == typeName)
                    elements.Add(item);
            group = null;
            OnSelectionChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Selects the complement within the diagram's elements: the old set is copied, emptied in
        /// place, and refilled with everything not in the copy.
        /// </summary>
        public void Invert()
        {
            OnBeforeSelectionChanged(EventArgs.Empty);
            var tempElements = new HashSet<IConcreteDiagramElement>(this.elements);
            this.elements.Clear();
            var availableElements = owner.Diagram.AllElements;
            foreach (var item in availableElements)
                if (!tempElements.Contains(item))
                    elements.Add(item);
            group = null;
            OnSelectionChanged(EventArgs.Empty);
        }
        #region Methods related to mouse actions
        /// <summary>
        /// Each element intersecting the rectangle is toggled, so dragging over already selected
        /// items deselects them when the previous selection is kept. Clearing uses Clear on the
        /// set, so the primary element field is not reset.
        /// </summary>
        internal void SelectElements(System.Drawing.RectangleF selectionBounds, bool clearPreviousSelection)
        {
            OnBeforeSelectionChanged(new EventArgs());

            group = null;
            if (clearPreviousSelection)
                Elements.Clear();

            var selectedElements = owner.Diagram.GetAllIntersectingSelectableItems(selectionBounds);
            foreach (var element in selectedElements)
            {
                if (!elements.Contains(element))
                {
                    elements.Add(element);
                }
                else
                {
                    elements.Remove(element);
                }
            }

            OnSelectionChanged(new EventArgs());
        }
        /// <summary>
        /// Only elements whose bounds lie entirely inside the rectangle are affected, and like the
        /// intersecting variant each one is toggled in or out.
        /// </summary>
        internal void SelectAllWithinBounds(System.Drawing.RectangleF selectionBounds, bool clearPreviousSelection)
        {
            OnBeforeSelectionChanged(new EventArgs());

            group = null;
            if (clearPreviousSelection)
                Elements.Clear();

            foreach (var element in owner.Diagram.GetAllSelectableItems())
            {
                if (selectionBounds.Contains(element.Bounds))
                {
                    if (!elements.Contains(element))
                    {
                        Elements.Add(element);
                    }
                    else
                    {
                        Elements.Remove(element);
                    }
                }
            }
            OnSelectionChanged(new EventArgs());
        }
        internal void SelectAll()
        {
            OnBeforeSelectionChanged(EventArgs.Empty);
            PerformClear();
            var availableElements = owner.Diagram.AllElements;
            foreach (var item in availableElements)
                elements.Add(item);
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Same value as ElementCount.
        /// </summary>
        public int Count
        {
            get 
            {
                return elements.Count;
            }
        }

        public int ElementCount => elements.Count;

        public bool IsAnyElementSelected => elements.Count > 0;

        /// <summary>A fixed copy of the selected elements, for drawing.</summary>
        public DiagramSelection CurrentSelection => new DiagramSelection(elements, Enumerable.Empty<ElleRen.Core.DiagramItems.Fields.ConcreteField>());

        /// <summary>
        /// Reassigns the cached group's element list to itself so the group's setter runs again;
        /// nothing happens when no group has been built yet.
        /// </summary>
        public void UpdateSelectionGroup()
        {
            if(group != null)
            {
                group.GroupedElements = group.GroupedElements;
            }
        }
        #endregion //Methods related to mouse actions

        /// <summary>
        /// Reads the cached group and primary fields directly, so it does not build a group; a
        /// multi-selection whose group was never read reports the primary element's bounds instead.
        /// </summary>
        public System.Drawing.Rectangle GetBounds()
        {
            if (group != null)
                return System.Drawing.Rectangle.Round(group.Bounds);
            else if (element != null)
                return System.Drawing.Rectangle.Round(element.Bounds);
            else
                return System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// Diagram order decides the neighbour of the current Element; a null result from the
        /// diagram ends up as an empty selection because Add ignores null.
        /// </summary>
        public void SelectPreviousElement()
        {
            SelectElement(owner.Diagram.GetPreviousItem(Element));
        }

        public void SelectNextElement()
        {
            SelectElement(owner.Diagram.GetNextItem(Element));
        }

        public bool Contains(IConcreteDiagramElement element)
        {
            return elements.Contains(element);
        }

        /// <summary>
        /// Takes the same snapshot as a selection change would, without changing anything or
        /// raising events.
        /// </summary>
        public void SetLastSelectedItems()
        {
            lastSelectedElements = new HashSet<IConcreteDiagramElement>(elements);
        }


        public List<ConcreteRelation> GetSelectedRelations()
        {
            return Elements.Where(x => x is ConcreteRelation).Select(x=>(ConcreteRelation)x).ToList();
        }

        /// <summary>
        /// Compared with SequenceEqual, so equal sets that enumerate in a different order count as
        /// different.
        /// </summary>
        public bool LastSelectionIsSameAsCurrent()
        {
            return lastSelectedElements != null && elements != null && lastSelectedElements.SequenceEqual(elements);
        }


        /// <summary>
        /// Starts with the selected elements, sorted by OrderIndex when order is true, then appends
        /// each element's nested items and every relation whose two ends are null or inside that
        /// element's nested items. Distinct removes repeats while keeping the first occurrence, so
        /// a relation matched under two selected elements appears once.
        /// </summary>
        public List<IConcreteDiagramElement> GetSelectedElementsWithNested(bool order)
        {
            List<IConcreteDiagramElement> list;
            if (order)
                list = Elements.OrderBy(x => x.OrderIndex).ToList();
            else
                list = new List<IConcreteDiagramElement>(Elements);
            var relations = owner.Diagram.AllElements.Where(x => x is ConcreteRelation).Cast<ConcreteRelation>().ToList();
            foreach (var element in Elements)
            {
                var nested = element.GetAllNestedItemsRecursive(order);
                list.AddRange(nested);
                foreach (var rel in relations)
                {
                    if (rel.FromItem == null || nested.Contains(rel.FromItem))
                    {
                        if (rel.ToItem == null || nested.Contains(rel.ToItem))
                        {
                            list.Add(rel);
                        }
                    }
                }
            }
            return list.Distinct().ToList();
        }

        /// <summary>
        /// Drops elements the diagram no longer contains and clears the primary element if it was
        /// removed. It raises no events and records no history, so listeners are not told about the
        /// pruning.
        /// </summary>
        public void Reselect()
        {
            var selections = new List<IConcreteDiagramElement>(elements);
            var oldElement = this.element;
            PerformClear();
            foreach (IConcreteDiagramElement element in selections)
            {
                if (owner.Diagram.Contains(element, true))
                    this.elements.Add(element);
            }
            if (!owner.Diagram.Contains(oldElement, true))
                this.element = null;
            else
                this.element = oldElement;
        }

        public List<IModelElement> GetSelectedModelElements()
        {
            var selectedElements = Elements;
            return selectedElements.Select(x => x.ModelElement).ToList();
        }

        /// <summary>
        /// Takes the snapshot once for the whole batch; pair every call with EndUpdate, because Add
        /// stays silent until updating is reset.
        /// </summary>
        public void BeginUpdate()
        {
            OnBeforeSelectionChanged(new EventArgs());
            this.updating = true;
        }

        public void EndUpdate()
        {
            this.updating = false;
            OnSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Reading the source's Group property builds its group if needed, and that same group
        /// instance is then shared by both controllers. No events fire and no history is recorded.
        /// </summary>
        public void CopyFrom(DiagramSelectionController selection)
        {
            element = selection.Element;
            elements = new HashSet<IConcreteDiagramElement>(selection.Elements);
            group = selection.Group;
        }

        /// <summary>
        /// Changes only which member counts as primary; the set, history and listeners are
        /// untouched, and a non-member is refused with false.
        /// </summary>
        public bool SetMainSelectedElement(IConcreteDiagramElement item)
        {
            if (Contains(item))
            {
                element = item;
                return true;
            }
            else
            { 
                return false;
            }
        }
        #endregion //Methods
    }
}
