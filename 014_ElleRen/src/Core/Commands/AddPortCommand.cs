/*
 * Adds a port to a diagram element: it creates the port's model element and diagram shape, nests
 * the shape in the element, registers the model element as owned by it, and centres the port on a
 * free point of the element's border. Execute goes through the base class's SpecificExecute, which
 * returns the new shape. Undo and Redo let the base class handle the created shape and then remove
 * or re-add the model ownership link by hand.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Layouts.AutoPositioning;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    public class AddPortCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// The port's model element, kept so Undo and Redo can detach and reattach the same
        /// instance.
        /// </summary>
        private IModelElement createdParameter;
        private IConcreteDiagramElement entity;
        public IConcreteDiagramElement Entity
        {
            get { return entity; }
        }
        public AddPortCommand(IConcreteDiagramElement entity, Diagram diagram, IElementEditor diagramControl)
            :base(diagram, diagramControl)
        {
            this.entity = entity;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            // The port starts with an empty name and empty bounds; the real name and location are
            // assigned below.
            ConcreteUmlPort part = new UmlPort(Diagram.Project, "").CreateTypedDiagramElement(RectangleF.Empty);
            string defaultName = Diagram.Project.GetDefaultName(part.ModelElement);
            part.Name = defaultName;
            entity.AddNestedElement(part, false);
            entity.ModelElement.AddOwnedItem(part.ModelElement, ModelElementRole.None);

            FreeBorderPositionForElementResolver positionResolver = new FreeBorderPositionForElementResolver();

            // Sides are searched for free space in this order. If no side has a free position, the
            // port falls back to border position 0.
            Side[] orderedSides = new[] { Side.Top, Side.Bottom, Side.Right, Side.Left };
            double position = positionResolver.GetFreePosition(entity, orderedSides) ?? 0d;

            Point perimeterPoint = entity.GetPointOnBorder(position);

            part.BorderSide = DiagramItems.Concrete.BorderElementPosition.Unknown;
            // Centres the port on the border point: a point (100, 50) with a 20×20 port gives
            // location (90, 40).
            part.Location = new PointF(perimeterPoint.X - part.Size.Width / 2, perimeterPoint.Y - part.Size.Height / 2);

            entity.InvalidateLayout();

            AddCreatedElement(part);
            createdParameter = part.ModelElement;

            return part;
        }

        public override void Undo()
        {
            // The base class undoes the shape creation first; the model ownership added in
            // SpecificExecute is then removed separately.
            base.Undo();
            entity.ModelElement.RemoveOwnedItem(createdParameter, ModelElementRole.None);
        }

        public override void Redo()
        {
            base.Redo();
            entity.ModelElement.AddOwnedItem(createdParameter, ModelElementRole.None);
        }


    }
}
