using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// The diagrams associated with an element, opened from its associated-diagrams icon; choosing
    /// one opens it.
    /// </summary>
    public class AssociatedDiagramsForm : InfoListForm<Diagram>
    {
        public AssociatedDiagramsForm(IModelElement element, MainForm mainForm)
            : base(element.Name, (element as IProjectItemWithLinks)?.AssociatedDiagrams ?? Enumerable.Empty<Diagram>(), x => x.Name, mainForm)
        {
        }

        protected override void Open(Diagram item)
        {
            MainForm.NavigateToFolderOrDiagram(item.Uid);
        }
    }
}
