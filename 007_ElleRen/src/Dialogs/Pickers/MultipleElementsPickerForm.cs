using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks several model elements of the project from a filtered list, the given ones selected
    /// at the start; SelectedElements are the diagram elements that show the chosen elements.
    /// </summary>
    public class MultipleElementsPickerForm : ItemsListPickerForm<IModelElement>
    {
        private readonly Project project;

        public MultipleElementsPickerForm(Project project, IEnumerable<IModelElement> selectedElements = null)
            : base(true, selectedElements)
        {
            this.project = project;
        }

        public override string LocalizedFormName => "MultipleElementsPicker";

        public List<IModelElement> SelectedModelElements => SelectedItems;

        public IEnumerable<IConcreteDiagramElement> SelectedElements => SelectedItems.SelectMany(e => e.ConcreteElements);

        protected override IEnumerable<IModelElement> GetItems() => project.GetAllModelElementsInProject();

        protected override string GetText(IModelElement item) => item.Name ?? "";
    }
}
