using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Diagramming
{
    /// <summary>
    /// The diagram's selection as the commands read it (ISelectionController, through the
    /// processor's ContextSelection): its elements and the fields selected in them.
    /// </summary>
    public partial class DiagramSelectionController : ISelectionController
    {
        private HashSet<ConcreteField> fields = new HashSet<ConcreteField>();

        event ElleRen.Core.CommandProcessing.SelectionChangedEventHandler ISelectionController.SelectionChanged
        {
            // A wrapper of the same handler equals the first one, so removing works too.
            add { SelectionChanged += new SelectionChangedEventHandler(value); }
            remove { SelectionChanged -= new SelectionChangedEventHandler(value); }
        }

        public IEnumerable<ConcreteField> ConcreteFields => fields;

        public IEnumerable<IElementField> Fields => fields.Select(x => x.Field).Where(x => x != null).Distinct();

        public bool IsAnyFieldSelected => fields.Count > 0;

        /// <summary>A field is selected whose element is not.</summary>
        public bool IsAnyStandaloneFieldSelected => fields.Any(x => !elements.Contains(x.Owner));

        public IEnumerable<IModelElement> ModelElements => elements.Select(x => x.ModelElement).Where(x => x != null).Distinct();

        public IEnumerable<ModelElementBase> ModelElementBases => ModelElements.Select(x => x.Base).Where(x => x != null);

        public IEnumerable<ConcreteDiagramElementBase> ElementBases => elements.Select(x => x.BaseElement).Where(x => x != null);

        public IProjectSelection Selection => new DiagramSelection(elements, fields);

        IEnumerable<IConcreteDiagramElement> ISelectionController.Elements => Elements;

        void ISelectionController.SelectElements(IEnumerable<IConcreteDiagramElement> items)
        {
            SelectElements(items.ToList());
        }

        void ISelectionController.SelectAll()
        {
            SelectAll();
        }

        public void SelectAllFields()
        {
            fields = new HashSet<ConcreteField>(elements.SelectMany(x => x.Fields));
            OnSelectionChanged(System.EventArgs.Empty);
        }

        /// <summary>Selects the field alone among the fields (none for null); the elements stay selected.</summary>
        public void SelectField(ConcreteField field)
        {
            fields = new HashSet<ConcreteField>(new[] { field }.Where(x => x != null));
            OnSelectionChanged(System.EventArgs.Empty);
        }

        public void ClearFields()
        {
            fields.Clear();
            OnSelectionChanged(System.EventArgs.Empty);
        }

        /// <summary>Drops the elements that left the diagram, and the fields of elements that left it.</summary>
        public void UpdateSelection()
        {
            Reselect();
            fields.RemoveWhere(x => x.Owner == null || !owner.Diagram.ContainsElement(x.Owner));
        }

        public void RestoreSelection(IProjectSelection savedSelection)
        {
            SelectElements((savedSelection?.Elements ?? Enumerable.Empty<IConcreteDiagramElement>()).ToList());
            fields = new HashSet<ConcreteField>(savedSelection?.ConcreteFields ?? Enumerable.Empty<ConcreteField>());
        }
    }
}
