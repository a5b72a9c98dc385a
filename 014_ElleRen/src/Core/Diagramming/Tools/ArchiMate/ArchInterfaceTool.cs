/*
 * Canvas tool that creates interface elements. The constructor adds a "business" stereotype when
 * the parameters name none. CreateNewEntity builds the model element under the project's default
 * name for that type, converts it to its typed diagram element, sizes it and applies the
 * stereotypes. The two type methods report the concrete and model types this tool produces.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Physical.Ecosystem;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchInterfaceTool : EntityTool<ConcreteArchInterface>
    {
        public ArchInterfaceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // A stereotype object whose Name is null or empty counts as none, so the fallback is
            // added in that case too. The parameters argument itself must not be null, since its
            // Stereotype is read directly.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchInterface> CreateNewEntity()
        {
            // The default name is requested with the model type, not the concrete one. The cast
            // throws InvalidCastException if CreateTypedDiagramElement returns any other type.
            var concrete = (ConcreteArchInterface)new ArchInterface(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchInterface))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            // Stereotypes are applied last, to the sized concrete element rather than to the model
            // element.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchInterface>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchInterface);
        }

        public override Type GetElementType()
        {
            return typeof(ArchInterface);
        }
    }
}
