using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Shows a model element on a diagram: the first run creates its diagram element (at the given
    /// point, when one is given) and puts it on the diagram and in its parent; undo takes it off,
    /// redo puts the same element back. With the tool settings, the model element gets their
    /// default project visibility, as an element drawn with a tool does.
    /// </summary>
    public class AddConcreteElementToDiagramCommand : Command, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly Diagram diagram;
        private readonly PointF? location;
        private readonly ICommonToolSettings toolSettings;
        private IConcreteDiagramElement diagramElement;
        private readonly IConcreteDiagramElement container;
        private readonly bool inflateContainer;
        private readonly bool centered;
        private AddToContainerCommand addToContainer;

        public Diagram Diagram
        {
            get { return diagram; }
        }

        public IModelElement ModelElement
        {
            get { return (IModelElement)Parameter; }
        }

        /// <summary>The diagram element that the command created; null before it has run.</summary>
        public IConcreteDiagramElement DiagramElement
        {
            get { return diagramElement; }
        }

        /// <summary>The created diagram element, as the diagram control names it.</summary>
        public IConcreteDiagramElement CreatedElement
        {
            get { return diagramElement; }
        }

        public IList<IConcreteDiagramElement> CreatedElements
        {
            get { return diagramElement == null ? new List<IConcreteDiagramElement>() : new List<IConcreteDiagramElement> { diagramElement }; }
        }

        public AddConcreteElementToDiagramCommand(Diagram diagram, IModelElement modelElement)
            : base(modelElement)
        {
            this.diagram = diagram;
        }

        /// <summary>The element is created where its model places it, shown in the project as the tool settings say.</summary>
        public AddConcreteElementToDiagramCommand(Diagram diagram, IModelElement modelElement, ICommonToolSettings toolSettings)
            : this(diagram, modelElement)
        {
            this.toolSettings = toolSettings;
        }

        public AddConcreteElementToDiagramCommand(Diagram diagram, IModelElement modelElement, PointF location, ICommonToolSettings toolSettings)
            : this(diagram, modelElement)
        {
            this.location = location;
            this.toolSettings = toolSettings;
        }

        /// <summary>
        /// The element is centred on the point and put into the container (when one is given),
        /// which grows to hold it with inflateContainer.
        /// </summary>
        public AddConcreteElementToDiagramCommand(Diagram diagram, IModelElement modelElement, PointF center, IConcreteDiagramElement container, bool inflateContainer)
            : this(diagram, modelElement)
        {
            this.location = center;
            this.container = container;
            this.inflateContainer = inflateContainer;
            this.centered = true;
        }

        public override Command Execute()
        {
            diagramElement = diagram.CreateLinkedElement(ModelElement);
            if (location.HasValue)
                diagramElement.Location = centered ? new PointF(location.Value.X - diagramElement.Bounds.Width / 2, location.Value.Y - diagramElement.Bounds.Height / 2) : location.Value;
            if (toolSettings != null)
                ModelElement.ProjectVisibility = toolSettings.DefaultElementProjectVisibility;
            Redo();
            if (container != null)
                addToContainer = (AddToContainerCommand)new AddToContainerCommand(new List<IConcreteDiagramElement> { diagramElement }, container, inflateContainer).Execute();
            return this;
        }

        public override void Undo()
        {
            addToContainer?.Undo();
            diagram.RemoveItem(diagramElement);
            diagramElement.RemoveChildrenFromDiagram(diagram);
            diagramElement.RemoveFromParent();
        }

        public override void Redo()
        {
            diagram.AddItem(diagramElement);
            diagramElement.AddChildrenToDiagram(diagram);
            diagramElement.AddToParent();
            addToContainer?.Redo();
        }
    }
}
