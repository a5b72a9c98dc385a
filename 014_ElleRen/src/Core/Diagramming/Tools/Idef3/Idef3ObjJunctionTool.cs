/*
 * Provides the canvas tool that places IDEF3 object junctions, following the same steps as the
 * junction tool. It creates a default-named Idef3ObjJunction, builds and default-sizes its diagram
 * element, then applies an optional kind from Idef3ObjJunctionToolParameters.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ObjJunctionTool : EntityTool<ConcreteIdef3ObjJunction>
    {
        public Idef3ObjJunctionTool(CanvasProcessor canvas, ToolDefinition definition, Idef3ObjJunctionToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3ObjJunction> CreateNewEntity()
        {
            ConcreteIdef3ObjJunction entity = new Idef3ObjJunction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3ObjJunction), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();

            // Nothing is applied when Parameters is null or of another type, or when JunctionKind
            // has no value; the element then keeps its initial kind.
            if (Parameters is Idef3ObjJunctionToolParameters parameters)
            {
                if (parameters.JunctionKind.HasValue)
                    entity.ModelElement.Kind = parameters.JunctionKind.Value;
            }

            return new CreationResult<ConcreteIdef3ObjJunction>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3ObjJunction);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3ObjJunction);
        }
    }
}
