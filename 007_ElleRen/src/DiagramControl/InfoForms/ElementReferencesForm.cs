using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// The diagrams that show an element, opened from its multiple-usage icon; choosing one opens
    /// that diagram with the element selected.
    /// </summary>
    public class ElementReferencesForm : InfoListForm<IConcreteDiagramElement>
    {
        public ElementReferencesForm(IModelElement element, MainForm mainForm)
            : base(element.Name, element.ConcreteElements.Where(x => x.ParentDiagram != null), x => x.ParentDiagram.Name, mainForm)
        {
        }

        protected override void Open(IConcreteDiagramElement item)
        {
            MainForm.NavigateToElement(item, true);
        }
    }
}
