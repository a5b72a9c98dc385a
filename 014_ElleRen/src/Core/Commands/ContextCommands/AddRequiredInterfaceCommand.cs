/*
 * Creates a required-interface end beside a diagram entity and links the two with a connector.
 * SpecificExecute builds and names the interface, puts it in the entity's container, picks a
 * fractional position on the entity's border, and centres the interface 50 units off the border
 * point at that position. A rectangular connector then starts from the entity at that same
 * position. Both elements are registered, interface first, and attached to each other.
 */
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.ContextCommands
{
    using System.Drawing;
    using ElleRen.Core.Commands.CommandCategories;
    using GarreTix.Common.Utils;
    using ElleRen.Core.DiagramItems;
    using ElleRen.Core.DiagramItems.Concrete;
    using ElleRen.Core.DiagramItems.Uml;
    using ElleRen.Core.Layouts.AutoPositioning;
    using ElleRen.Core.Layouts.Borders;
    using ElleRen.Core.Projecting;

    public class AddRequiredInterfaceCommand
        : DiagramCreationCommand,
            IDiagramItemLifeCycleCommand,
            ICreationCommand,
            IProjectTreeChangeCommand
    {
        /// <summary>
        /// Set once by the constructor; it is the anchor for placement and the connector's source.
        /// </summary>
        private IConcreteEntity entity;

        public IConcreteEntity Entity
        {
            get { return this.entity; }
        }

        public AddRequiredInterfaceCommand(
            IConcreteEntity entity,
            Diagram diagram,
            IElementEditor diagramControl
        )
            : base(diagram, diagramControl)
        {
            this.entity = entity;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            // Only the location of these bounds is replaced below; the width and height stay as
            // this call left them.
            ConcreteUmlRequiredInterfaceEnd requiredInterface =
                new UmlRequiredInterfaceEnd(this.Diagram.Project, "")
                    .CreateTypedDiagramElement(RectangleF.Empty);

            // The default name is looked up from the model element, so the element must exist
            // first.
            string defaultName = this.Diagram.Project.GetDefaultName(
                requiredInterface.ModelElement
            );

            requiredInterface.Name = defaultName;

            requiredInterface.Container = this.Entity.Container;
            // When the entity has no container the owner becomes null.
            requiredInterface.ModelElement.Owner = this.Entity.Container?.ModelElement;

            double position;

            // Border elements get a fixed position chosen by their side; Top and any other value
            // share 0.125.
            if (this.Entity is ConcreteBorderElement)
            {
                ConcreteBorderElement borderElement = (ConcreteBorderElement)this.Entity;

                switch (borderElement.BorderSide)
                {
                    case BorderElementPosition.Left:
                        position = 0.875;
                        break;
                    case BorderElementPosition.Right:
                        position = 0.375;
                        break;
                    case BorderElementPosition.Bottom:
                        position = 0.625;
                        break;
                    case BorderElementPosition.Top:
                    default:
                        {
                            position = 0.125;
                            break;
                        }
                }
            }
            else
            {
                // Other entities ask the resolver for a free position across all four sides,
                // falling back to 0.125 when it returns null.
                FreeBorderPositionResolver borderPositionResolver =
                    new FreeBorderPositionResolver();
                position =
                    borderPositionResolver.GetFreePosition(
                        this.Entity,
                        Side.Left,
                        Side.Top,
                        Side.Right,
                        Side.Bottom
                    ) ?? 0.125;
            }

            PointF interfaceCircleCenterPoint = this.Entity.GetPointOnBorder(position);
            // The offset of 50 is applied toward the side that GetPointSide reports for the same
            // position.
            interfaceCircleCenterPoint = BorderUtils.GetOffsetPoint(
                interfaceCircleCenterPoint,
                ConcreteDiagramElement.GetPointSide(position),
                50
            );
            // Centres the bounds on the point, e.g. centre (200,100) with size 20×20 gives a
            // rectangle at (190,90).
            requiredInterface.Bounds = new RectangleF(
                interfaceCircleCenterPoint.X - requiredInterface.Bounds.Width / 2,
                interfaceCircleCenterPoint.Y - requiredInterface.Bounds.Height / 2,
                requiredInterface.Bounds.Width,
                requiredInterface.Bounds.Height
            );

            this.AddCreatedElement(requiredInterface);

            // Using the same position as the start keeps the connector leaving the entity where
            // the interface was aligned.
            ConcreteUmlRequiredInterfaceConnector connection =
                new ConcreteUmlRequiredInterfaceConnector(
                    new UmlRequiredInterfaceConnector(this.Diagram.Project, "")
                )
                {
                    FromItem = this.Entity,
                    StartPerimeterPosition = position,
                    ToItem = requiredInterface,
                    LineStyle = LineStyle.Rectangular,
                    Container = requiredInterface.Container,
                };
            // Points are computed only after both ends and the start position are set.
            connection.UpdatePoints(true);

            // Each element is attached to the other, so the link is recorded on both sides.
            connection.AddAttachedPart(requiredInterface);
            requiredInterface.AddAttachedPart(connection);

            this.AddCreatedElement(connection);

            return requiredInterface;
        }
    }
}
