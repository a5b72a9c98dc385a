/*
 * Keeps a list of selected model elements, a list of selected fields and an optional main element.
 * Most changes go through Set, which replaces both lists, empties the redo list and calls
 * OnSelectionChanged; Add appends one item and notifies without touching the redo list.
 * OnSelectionChanged pushes a snapshot of the selection onto history, but only when the selection
 * is not empty. Undo and Redo move snapshots between history and undone and restore them through
 * Apply, which raises SelectionChanged without recording. Select all, invert and the neighbour
 * moves search the project of the current ModelElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// The selection of an editor of the model (the element browser, the table editor): model
    /// elements and fields, with no diagram elements. Commands read it through the processor's
    /// ContextSelection while the editor is in context. Like the diagram's selection, it keeps
    /// its own history of the last 20 selections for Undo and Redo.
    /// </summary>
    public class ModelSelectionController : ISelectionController
    {
        private const int HistoryLength = 20;

        private readonly IModelEditor editor;
        private List<IModelElement> modelElements = new List<IModelElement>();
        private List<IElementField> fields = new List<IElementField>();
        /// <summary>
        /// Set only by SetMainSelectedElement. The value is kept even after the element leaves the
        /// selection, in which case ModelElement falls back to the first selected element.
        /// </summary>
        private IModelElement mainElement;
        /// <summary>
        /// Snapshots with the newest last. An empty selection is never pushed, so after a clear the
        /// newest entry is the last non-empty selection.
        /// </summary>
        private readonly List<ModelSelection> history = new List<ModelSelection>();
        /// <summary>
        /// Snapshots taken off history by Undo, with the newest last. Set empties this list, so a
        /// new selection ends the redo chain.
        /// </summary>
        private readonly List<ModelSelection> undone = new List<ModelSelection>();

        public event SelectionChangedEventHandler SelectionChanged;

        public ModelSelectionController(IModelEditor editor)
        {
            this.editor = editor;
        }

        public IModelEditor Editor
        {
            get { return editor; }
        }

        /// <summary>A fixed copy of the selection, as the element browser keeps it across a rebind.</summary>
        public ModelSelection CurrentSelection
        {
            // A new snapshot is built on every read, so each caller gets a copy that later changes
            // don't reach.
            get { return new ModelSelection(modelElements, fields); }
        }

        public IProjectSelection Selection
        {
            get { return CurrentSelection; }
        }

        public bool IsAnyFieldSelected => fields.Count > 0;

        /// <summary>A field is selected whose element is not.</summary>
        public bool IsAnyStandaloneFieldSelected => fields.Any(x => !modelElements.Any(e => e.Base == x.OwnerElement));

        public bool IsAnyElementSelected => modelElements.Count > 0;

        public bool IsEmpty()
        {
            return modelElements.Count == 0 && fields.Count == 0;
        }

        public int ElementCount => modelElements.Count;

        public IModelElement ModelElement
        {
            // Example: with mainElement B and the selection [A, B], B is returned. After [A, C] is
            // selected, A is returned, because B is no longer selected.
            get { return mainElement != null && modelElements.Contains(mainElement) ? mainElement : modelElements.FirstOrDefault(); }
        }

        public IEnumerable<IModelElement> ModelElements => modelElements;

        public IEnumerable<ModelElementBase> ModelElementBases => modelElements.Select(x => x.Base).Where(x => x != null);

        public IEnumerable<IElementField> Fields => fields;

        /// <summary>A model editor shows no diagram elements: these are always empty.</summary>
        public IConcreteDiagramElement Element => null;

        public IEnumerable<IConcreteDiagramElement> Elements => Enumerable.Empty<IConcreteDiagramElement>();

        public IEnumerable<ConcreteDiagramElementBase> ElementBases => Enumerable.Empty<ConcreteDiagramElementBase>();

        public IEnumerable<ConcreteField> ConcreteFields => Enumerable.Empty<ConcreteField>();

        public ElementGroup Group => null;

        public List<ConcreteRelation> GetSelectedRelations()
        {
            return new List<ConcreteRelation>();
        }

        public List<IModelElement> GetSelectedModelElements()
        {
            return modelElements.ToList();
        }

        public void Add(IModelElement element)
        {
            // A null or already selected element changes nothing, and no event is raised.
            if (element == null || modelElements.Contains(element)) return;
            modelElements.Add(element);
            OnSelectionChanged();
        }

        public void Add(IElementField field)
        {
            if (field == null || fields.Contains(field)) return;
            fields.Add(field);
            OnSelectionChanged();
        }

        public void SelectElements(IEnumerable<IModelElement> elements)
        {
            Set(elements, Enumerable.Empty<IElementField>());
        }

        /// <summary>
        /// The main element can only be one of the selected elements; the call returns false and
        /// changes nothing otherwise.
        /// </summary>
        public bool SetMainSelectedElement(IModelElement element)
        {
            // Neither history nor SelectionChanged is touched; only the element that ModelElement
            // reports changes.
            if (!modelElements.Contains(element)) return false;
            mainElement = element;
            return true;
        }

        public void SelectElement(IConcreteDiagramElement concreteDiagramElement)
        {
            // A diagram element without a model element clears the selection instead of leaving it
            // as it was.
            Set(concreteDiagramElement?.ModelElement == null ? Enumerable.Empty<IModelElement>() : new[] { concreteDiagramElement.ModelElement }, Enumerable.Empty<IElementField>());
        }

        public void SelectElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            Set(elements.Where(x => x?.ModelElement != null).Select(x => x.ModelElement), Enumerable.Empty<IElementField>());
        }

        public void Clear()
        {
            Set(Enumerable.Empty<IModelElement>(), Enumerable.Empty<IElementField>());
        }

        public void ClearFields()
        {
            // Set reads the current element list before replacing it, so the elements stay
            // selected while the fields are cleared.
            Set(modelElements, Enumerable.Empty<IElementField>());
        }

        public void SelectAllFields()
        {
            // Every field of every selected element is taken from GetFields(null). Fields that are
            // not IElementField are skipped.
            Set(modelElements, modelElements.SelectMany(x => x.GetFields(null).OfType<IElementField>()));
        }

        public void RestoreSelection(IProjectSelection savedSelection)
        {
            Set(savedSelection?.ModelElements ?? Enumerable.Empty<IModelElement>(), savedSelection?.Fields ?? Enumerable.Empty<IElementField>());
        }

        /// <summary>The project's elements, in which select all, invert and the neighbours are looked for.</summary>
        private List<IModelElement> AvailableElements
        {
            // The list is empty when nothing is selected or the element has no project. In that
            // case select all finds nothing and invert clears the selection.
            get { return ModelElement?.Project?.GetAllModelElementsInProject() ?? new List<IModelElement>(); }
        }

        public void SelectAll()
        {
            Set(AvailableElements, Enumerable.Empty<IElementField>());
        }

        public void SelectAllOfSameType()
        {
            // The result includes the main element itself, because its TypeName matches.
            if (ModelElement != null)
                Set(AvailableElements.Where(x => x.TypeName == ModelElement.TypeName), Enumerable.Empty<IElementField>());
        }

        public void Invert()
        {
            // Fields are dropped. Example: with project elements [A, B, C] and [B] selected, the
            // new selection is [A, C].
            Set(AvailableElements.Except(modelElements), Enumerable.Empty<IElementField>());
        }

        public void SelectPreviousElement()
        {
            SelectNeighbour(-1);
        }

        public void SelectNextElement()
        {
            SelectNeighbour(1);
        }

        private void SelectNeighbour(int offset)
        {
            List<IModelElement> available = AvailableElements;
            // Example: with available elements [A, B, C] and main element B, next gives index 2
            // (C) and previous gives index 0 (A). At C, next gives index 3, which is out of range,
            // so nothing changes.
            int index = available.IndexOf(ModelElement) + offset;
            if (ModelElement != null && index >= 0 && index < available.Count)
                Set(new[] { available[index] }, Enumerable.Empty<IElementField>());
        }

        /// <summary>Drops the elements that have left the project since they were selected.</summary>
        public void UpdateSelection()
        {
            // An element with no project is dropped. No event is raised, and the fields, the main
            // element and history are left as they are.
            modelElements.RemoveAll(x => x.Project == null || !x.Project.GetAllModelElementsInProject().Contains(x));
        }

        public void Undo()
        {
            // The newest entry is the current selection, so the one before it is taken back.
            if (history.Count < 2) return;
            // Example: history [S1, S2, S3] moves S3 to undone and applies S2, leaving history as
            // [S1, S2].
            undone.Add(history[history.Count - 1]);
            history.RemoveAt(history.Count - 1);
            Apply(history[history.Count - 1]);
        }

        public void Redo()
        {
            // The newest undone snapshot goes back onto history and is applied. Apply does not
            // record it, so it appears only once.
            if (undone.Count == 0) return;
            ModelSelection selection = undone[undone.Count - 1];
            undone.RemoveAt(undone.Count - 1);
            history.Add(selection);
            Apply(selection);
        }

        private void Set(IEnumerable<IModelElement> elements, IEnumerable<IElementField> selectedFields)
        {
            // The inputs are turned into new lists before they are assigned, so callers can pass
            // the current lists.
            modelElements = elements.Where(x => x != null).Distinct().ToList();
            fields = selectedFields.Where(x => x != null).Distinct().ToList();
            // Any selection made through Set discards the snapshots that Redo could bring back.
            undone.Clear();
            OnSelectionChanged();
        }

        private void Apply(ModelSelection selection)
        {
            // Apply copies the snapshot and skips OnSelectionChanged, so Undo and Redo do not push
            // to history themselves.
            modelElements = selection.ModelElements.ToList();
            fields = selection.Fields.ToList();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSelectionChanged()
        {
            // Example: after 21 non-empty selections the oldest snapshot is removed, which keeps
            // 20 in history.
            if (!IsEmpty())
            {
                history.Add(CurrentSelection);
                if (history.Count > HistoryLength)
                    history.RemoveAt(0);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
