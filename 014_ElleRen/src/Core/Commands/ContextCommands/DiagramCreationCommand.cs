using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// A command that creates elements on a diagram: the subclass builds them in SpecificExecute
    /// and hands each to AddCreatedElement, which puts it on the diagram and a new model element in the
    /// project (as CreateCommand does, so that the project file keeps it). Undo takes the created
    /// elements off the diagram and their parents, Redo puts them back.
    /// </summary>
    public abstract class DiagramCreationCommand : Command
    {
        private readonly List<IConcreteDiagramElement> createdElements = new List<IConcreteDiagramElement>();

        private readonly List<IModelElement> addedToProject = new List<IModelElement>();

        public Diagram Diagram { get; }

        /// <summary>
        /// The editor that shows the diagram, told about new items by the subclasses; it may be null.
        /// </summary>
        public IContextCommandDiagramControl DiagramControl { get; }

        public IList<IConcreteDiagramElement> CreatedElements
        {
            get { return createdElements; }
        }

        protected DiagramCreationCommand(Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram)
        {
            Diagram = diagram;
            DiagramControl = diagramControl;
        }

        /// <summary>
        /// Builds the elements and returns the main one.
        /// </summary>
        protected abstract IConcreteDiagramElement SpecificExecute();

        protected void AddCreatedElement(IConcreteDiagramElement element)
        {
            createdElements.Add(element);
            IModelElement model = element.ModelElement;
            if (model != null && model.Repository == null && !Diagram.Project.Elements.Contains(model))
            {
                addedToProject.Add(model);
                Diagram.Project.AddElement(model);
            }
            Diagram.AddElement(element);
        }

        public override Command Execute()
        {
            ProcessCallback(SpecificExecute());
            return this;
        }

        public override void Undo()
        {
            for (int i = createdElements.Count - 1; i >= 0; i--)
            {
                createdElements[i].RemoveFromParent();
                Diagram.RemoveElement(createdElements[i]);
            }
            addedToProject.ForEach(x => Diagram.Project.RemoveElement(x));
        }

        public override void Redo()
        {
            addedToProject.ForEach(x => Diagram.Project.AddElement(x));
            foreach (IConcreteDiagramElement element in createdElements)
            {
                Diagram.AddElement(element);
                element.AddToParent();
            }
        }
    }
}
