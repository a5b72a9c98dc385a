/*
 * Makes an association an association class. It creates a class model in the association's project
 * with a default name, owned by the model element of the association's container, and places the
 * class's diagram element above the association. It then creates a link model from the class to
 * the association's model element, with a diagram link between the two diagram elements in the
 * same container. Both diagram elements are passed to AddCreatedElement. The class is returned as
 * the created element after the diagram control, if there is one, is told about it.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Makes an association an association class: a new class stands above the middle of the
    /// association and a dashed link joins it to the association. The editor starts naming the
    /// class.
    /// </summary>
    public class AddAssociationClassCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly ConcreteRelation association;

        public ConcreteRelation Association => association;

        public AddAssociationClassCommand(ConcreteRelation association, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.association = association;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            UmlClass umlClass = new UmlClass(Diagram.Project, Diagram.Project.GetDefaultName(typeof(UmlClass)));
            // If the association has no container, the owner is set to null.
            umlClass.Owner = association.Container?.ModelElement;
            // The element is created with an empty rectangle, so the size read next is the size
            // that creation gives it.
            ConcreteUmlClass concreteClass = umlClass.CreateTypedDiagramElement(RectangleF.Empty);
            SizeF size = concreteClass.Bounds.Size;
            // For example, association bounds (100, 200, 200, 40) and a class size of 120 by 60
            // give X = 100 + 100 - 60 = 140 and Y = 200 + 20 - 80 - 60 = 80.
            RectangleF line = association.Bounds;
            // The class stands 80 units above the middle of the association.
            concreteClass.Bounds = new RectangleF(line.X + line.Width / 2 - size.Width / 2, line.Y + line.Height / 2 - 80 - size.Height, size.Width, size.Height);
            concreteClass.Container = association.Container;
            AddCreatedElement(concreteClass);

            UmlAssociationClassLink linkModel = new UmlAssociationClassLink(Diagram.Project, "")
            {
                FromItem = umlClass,
                ToItem = association.ModelElement
            };
            ConcreteUmlAssociationClassLink link = linkModel.CreateTypedDiagramElement(RectangleF.Empty);
            link.FromItem = concreteClass;
            link.ToItem = association;
            link.Container = association.Container;
            // Called only after both ends and the container are set, since the points are computed
            // from the connected elements.
            link.UpdatePoints(true);
            AddCreatedElement(link);

            // With no diagram control the class is still created; only the notice is skipped.
            DiagramControl?.NotifyNewItemCreated(concreteClass);
            return concreteClass;
        }
    }
}
