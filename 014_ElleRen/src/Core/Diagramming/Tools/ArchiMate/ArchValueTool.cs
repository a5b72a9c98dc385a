/*
 * Creates ArchiMate value elements on a canvas, defaulting to the "motivation" stereotype.
 * CreateNewEntity goes from model element to diagram element, sizes it, applies stereotypes, and
 * returns it wrapped in a CreationResult.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchValueTool : EntityTool<ConcreteArchValue>
    {
        public ArchValueTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // The default is added only when no stereotype with a non-empty name was supplied.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("motivation");
            }
        }

        public override CreationResult<ConcreteArchValue> CreateNewEntity()
        {
            var newElement = new ArchValue(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchValue), null));

            // CreateTypedDiagramElement returns a ConcreteArchValue directly, so no cast is
            // needed. The empty rectangle is then replaced by the default size.
            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchValue>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchValue);
        }

        public override Type GetElementType()
        {
            return typeof(ArchValue);
        }
    }
}
