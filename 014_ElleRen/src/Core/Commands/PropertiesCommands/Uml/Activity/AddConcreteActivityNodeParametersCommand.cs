/*
 * Adds pins for the activity parameter nodes owned by a shape's model element that the shape does
 * not yet hold as nested elements. Execute collects the model elements already shown, then
 * creates, nests, places and registers a pin for each missing parameter. It returns the first pin,
 * or null when nothing was missing or the shape has no diagram.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Layouts.AutoPositioning;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Activity
{
    /// <summary>
    /// Puts on the border of an activity (or frame) shape the parameter nodes of its model that the
    /// shape does not show yet, each at a free border position, as AddActivityParameterNodeCommand
    /// places a new one. Undo takes the added pins away.
    /// </summary>
    public class AddConcreteActivityNodeParametersCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        private readonly IConcreteDiagramElement entity;

        public IConcreteDiagramElement Entity
        {
            get { return entity; }
        }

        public AddConcreteActivityNodeParametersCommand(IConcreteDiagramElement entity)
            : base(entity.ParentDiagram, null)
        {
            this.entity = entity;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            IConcreteDiagramElement first = null;
            if (Diagram == null)
                return null;
            HashSet<IModelElement> shown = new HashSet<IModelElement>(entity.NestedElements.Select(x => x.ModelElement).Where(x => x != null));
            foreach (UmlActivityParameterNode parameter in entity.ModelElement.OwnedItems.OfType<UmlActivityParameterNode>().Where(x => !shown.Contains(x)).ToList())
            {
                IConcreteDiagramElement pin = parameter.CreateDiagramElement(RectangleF.Empty);
                entity.AddNestedElement(pin, false);
                FreeBorderPositionForElementResolver resolver = new FreeBorderPositionForElementResolver();
                var borderPosition = resolver.GetFreePosition(entity, new[] { Side.Left, Side.Right, Side.Top, Side.Bottom });
                // When no free position is found, GetValueOrDefault passes the default border
                // position.
                var point = entity.GetPointOnBorder(borderPosition.GetValueOrDefault());
                // Subtracting half the size centres the pin on the border point. For example, a 10
                // by 10 pin at border point (50, 0) is placed at (45, -5).
                pin.Location = new PointF(point.X - pin.Size.Width / 2, point.Y - pin.Size.Height / 2);
                AddCreatedElement(pin);
                // Only the first pin is returned, but every pin is still registered through
                // AddCreatedElement.
                first ??= pin;
            }
            entity.InvalidateLayout();
            return first;
        }
    }
}
