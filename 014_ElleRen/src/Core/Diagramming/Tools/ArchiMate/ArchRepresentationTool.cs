/*
 * Places ArchiMate representation elements on a canvas. The constructor picks a default
 * stereotype, and CreateNewEntity builds the model element, then its diagram element, then applies
 * stereotypes, in that order.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchRepresentationTool : EntityTool<ConcreteArchRepresentation>
    {
        public ArchRepresentationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // When the parameters name no stereotype, "business" is added. The parameters object
            // itself must be non-null, because its Stereotype is read here.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchRepresentation> CreateNewEntity()
        {
            var newElement = new ArchRepresentation(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchRepresentation), null));

            // RectangleF.Empty gives zero position and size, so SetDefaultSize is called next to
            // give the element dimensions.
            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchRepresentation>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRepresentation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRepresentation);
        }
    }
}
