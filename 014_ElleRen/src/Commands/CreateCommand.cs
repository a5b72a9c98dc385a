using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Records an item that has already been added to a diagram, or, made with a project visibility,
    /// adds it when executed. The item is the command parameter.
    /// </summary>
    public class CreateCommand : Command, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;

        /// <summary>
        /// Set by the three-argument form: the item is created on Execute and its model element,
        /// when the project does not hold it yet, joins the project with this visibility.
        /// </summary>
        private ElementProjectVisibility? projectVisibility;

        private bool addedToProject;
        
        /// <summary>
        /// The diagram this command was executed on.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// The item created.
        /// </summary>
        public IConcreteDiagramElement DiagramItem
        {
            get { return (IConcreteDiagramElement)Parameter; }
        }

        /// <summary>The item created, as the diagram control names it.</summary>
        public IConcreteDiagramElement DiagramElement
        {
            get { return DiagramItem; }
        }

        /// <summary>The container that the item joins (none when null).</summary>
        private IConcreteDiagramElement container;

        /// <summary>The control told of the new item once it is created (none when null).</summary>
        private ContextCommands.IContextCommandDiagramControl diagramControl;

        private AddToContainerCommand addToContainer;

        /// <summary>
        /// Initializes a new instance of CreateCommand.
        /// </summary>
        /// <param name="item">Item to create.</param>
        /// <param name="diagram">The source diagram.</param>
        public CreateCommand(IConcreteDiagramElement item, Diagram diagram)
            : base(item)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Initializes a new instance of CreateCommand that creates the item when executed.
        /// </summary>
        /// <param name="item">Item to create.</param>
        /// <param name="diagram">The diagram to create it on.</param>
        /// <param name="projectVisibility">Where a new model element shows in the project.</param>
        public CreateCommand(IConcreteDiagramElement item, Diagram diagram, ElementProjectVisibility projectVisibility)
            : this(item, diagram)
        {
            this.projectVisibility = projectVisibility;
        }

        /// <summary>
        /// Initializes a new instance of CreateCommand that creates the item when executed, puts it
        /// into the container and tells the control of it (each where given).
        /// </summary>
        public CreateCommand(IConcreteDiagramElement item, Diagram diagram, ElementProjectVisibility projectVisibility,
            IConcreteDiagramElement container, ContextCommands.IContextCommandDiagramControl diagramControl)
            : this(item, diagram, projectVisibility)
        {
            this.container = container;
            this.diagramControl = diagramControl;
        }

        public override Command Execute()
        {
            // Every form adds the item; a new model element takes the visibility where one is given.
            IModelElement element = DiagramItem.ModelElement;
            addedToProject = element != null && element.Repository == null && !diagram.Project.Elements.Contains(element);
            // a model element made without an id (as a note by its tool) takes one as it joins the project
            if (addedToProject && string.IsNullOrEmpty(element.Uid))
                element.UpdateItemId(diagram.Project, false);
            if (addedToProject && projectVisibility != null)
            {
                element.ProjectVisibility = projectVisibility.Value;
            }
            // A new element of a project that tracks changes is marked as added, so rejecting it removes it.
            if (addedToProject && diagram.Project.TrackedChanges)
                element.ChangeTrackingState = Core.ChangeTracking.ChangeTrackingState.Added;
            Redo();
            if (container != null)
                addToContainer = (AddToContainerCommand)new AddToContainerCommand(new List<IConcreteDiagramElement> { DiagramItem }, container).Execute();
            diagramControl?.NotifyNewItemCreated(DiagramItem);
            return this;
        }

        public override void Undo()
        {
            addToContainer?.Undo();
            // Undo removes the item from the diagram, then its children, then detaches it from its
            // parent. Redo applies the reverse steps in matching order.
            Diagram.RemoveItem(DiagramItem);
            DiagramItem.RemoveChildrenFromDiagram(diagram);
            DiagramItem.RemoveFromParent();
            if (addedToProject)
            {
                diagram.Project.RemoveElement(DiagramItem.ModelElement);
                DiagramItems.RelationEnds.SetJoined(DiagramItem.ModelElement, false);
            }
        }

        public override void Redo()
        {
            if (addedToProject)
            {
                diagram.Project.AddElement(DiagramItem.ModelElement);
                DiagramItems.RelationEnds.SetJoined(DiagramItem.ModelElement, true);
            }
            Diagram.AddItem(DiagramItem);
            DiagramItem.AddChildrenToDiagram(diagram);
            DiagramItem.AddToParent();
            addToContainer?.Redo();
        }
    }
}
