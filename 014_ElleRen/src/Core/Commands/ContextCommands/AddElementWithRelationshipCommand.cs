using System;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new element of the given model type to the right of a diagram element, joined to it
    /// by a new relationship of the given type that runs from the element to the new one. The
    /// editor starts naming the new element.
    /// </summary>
    public class AddElementWithRelationshipCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly ConcreteDiagramItem target;
        private readonly Type entityType;
        private readonly Type relationshipType;

        public AddElementWithRelationshipCommand(ConcreteDiagramItem target, Type entityType, Type relationshipType, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.target = target;
            this.entityType = entityType;
            this.relationshipType = relationshipType;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            IModelElement model = (IModelElement)Activator.CreateInstance(entityType, Diagram.Project, Diagram.Project.GetDefaultName(entityType));
            model.Owner = target.Container?.ModelElement;
            IConcreteDiagramElement element = model.CreateDiagramElement();
            SizeF size = element.Bounds.Size;
            element.Bounds = new RectangleF(target.Bounds.Right + 100, target.Bounds.Y + target.Bounds.Height / 2 - size.Height / 2, size.Width, size.Height);
            element.Container = target.Container;
            AddCreatedElement(element);

            AbstractRelation relationModel = (AbstractRelation)Activator.CreateInstance(relationshipType, Diagram.Project, "");
            relationModel.FromItem = target.ModelElement;
            relationModel.ToItem = model;
            ConcreteRelation relation = (ConcreteRelation)relationModel.CreateDiagramElement();
            relation.FromItem = target;
            relation.ToItem = element;
            relation.Container = target.Container;
            relation.UpdatePoints(true);
            AddCreatedElement(relation);

            DiagramControl?.NotifyNewItemCreated(element);
            return element;
        }
    }
}
