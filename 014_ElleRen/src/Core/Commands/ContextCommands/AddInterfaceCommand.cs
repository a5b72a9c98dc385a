/*
 * Builds a new UML interface shape and a provided-interface connector from an entity to it. Both
 * are registered as created elements of this command, and the interface is returned as its result.
 * The interface gets the project's default name and the entity's container and owner, which is
 * null when the entity has no container. A single border position on the entity decides both where
 * the interface is placed and where the connector starts.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Layouts.AutoPositioning;
using ElleRen.Core.Layouts.Borders;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Context command that creates a provided interface (a lollipop) beside an entity, at a free
    /// place on its border, and joins them with a provided-interface connector.
    /// </summary>
    public class AddInterfaceCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly ConcreteEntity entity;

        public ConcreteEntity Entity => entity;

        public AddInterfaceCommand(ConcreteEntity entity, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.entity = entity;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            ConcreteUmlInterface providedInterface = new UmlInterface(Diagram.Project, "").CreateTypedDiagramElement(RectangleF.Empty);
            providedInterface.Name = Diagram.Project.GetDefaultName(providedInterface.ModelElement);
            providedInterface.Container = entity.Container;
            providedInterface.ModelElement.Owner = entity.Container?.ModelElement;

            // The interface stands 50 units out from a free place on the entity's border.
            double position = new FreeBorderPositionResolver().GetFreePosition(entity, Side.Right, Side.Top, Side.Left, Side.Bottom) ?? 0.375;
            // The side comes from the same position, so the 50-unit offset points outward from
            // that side. When the resolver finds no free place it returns null, and the fixed
            // fallback above is used.
            PointF center = BorderUtils.GetOffsetPoint(entity.GetPointOnBorder(position), ConcreteDiagramElement.GetPointSide(position), 50);
            SizeF size = providedInterface.Bounds.Size;
            // Centres the interface on that point: a 20 by 20 interface at centre (300, 150) gets
            // its corner at (290, 140).
            providedInterface.Bounds = new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
            AddCreatedElement(providedInterface);

            ConcreteUmlProvidedInterfaceConnector connection = new ConcreteUmlProvidedInterfaceConnector(new UmlProvidedInterfaceConnector(Diagram.Project, ""))
            {
                FromItem = entity,
                StartPerimeterPosition = position,
                ToItem = providedInterface,
                Container = providedInterface.Container,
            };
            // Points are computed only after both ends and the start position are set.
            connection.UpdatePoints(true);
            AddCreatedElement(connection);

            DiagramControl?.NotifyNewItemCreated(providedInterface);
            return providedInterface;
        }
    }
}
