using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Puts a set of diagram elements on a diagram as one step (pasted, generated or imported
    /// elements). Model elements that the project does not hold yet (a pasted copy still names the
    /// folder of its original) go into the repository (by
    /// default the diagram's folder), unless the elements share model elements that stand
    /// elsewhere; with keepOrderIndex the elements keep their stacking order.
    /// </summary>
    public class AddDiagramElementsCommand : Command, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly Diagram diagram;
        private readonly List<IConcreteDiagramElement> elements;
        private readonly bool sharedModelElements;
        private readonly IElementRepository repository;
        private readonly bool keepOrderIndex;
        private readonly List<IModelElement> addedModelElements = new List<IModelElement>();

        public Diagram Diagram
        {
            get { return diagram; }
        }

        public IList<IConcreteDiagramElement> CreatedElements
        {
            get { return elements; }
        }

        public AddDiagramElementsCommand(Diagram diagram, IEnumerable<IConcreteDiagramElement> elements, bool sharedModelElements = false,
            IElementRepository repository = null, bool keepOrderIndex = false)
            : base(diagram)
        {
            this.diagram = diagram;
            this.elements = elements.ToList();
            this.sharedModelElements = sharedModelElements;
            this.repository = repository ?? diagram.Folder;
            this.keepOrderIndex = keepOrderIndex;
        }

        public override Command Execute()
        {
            addedModelElements.Clear();
            if (!sharedModelElements)
            {
                addedModelElements.AddRange(elements.Select(x => x.ModelElement)
                    .Where(x => x != null && (x.Repository == null || !x.Repository.Elements.Contains(x)) && !diagram.Project.Elements.Contains(x)).Distinct());
            }
            Redo();
            return this;
        }

        public override void Undo()
        {
            for (int i = elements.Count - 1; i >= 0; i--)
            {
                diagram.RemoveItem(elements[i]);
                elements[i].RemoveChildrenFromDiagram(diagram);
                elements[i].RemoveFromParent();
            }
            foreach (IModelElement element in addedModelElements)
            {
                if (repository != null) repository.RemoveElementFromRepository(element);
                else diagram.Project.RemoveElement(element);
            }
        }

        public override void Redo()
        {
            foreach (IModelElement element in addedModelElements)
            {
                if (repository != null) repository.AddElementToRepository(element);
                else diagram.Project.AddElement(element);
            }
            foreach (IConcreteDiagramElement element in elements)
            {
                diagram.AddElement(element, keepOrderIndex);
                element.AddChildrenToDiagram(diagram);
                element.AddToParent();
            }
        }
    }
}
