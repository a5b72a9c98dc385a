/*
 * Provides the canvas tool that places IDEF3 junctions. CreateNewEntity creates a default-named
 * Idef3Junction, builds and default-sizes its diagram element, then applies the junction kind from
 * Idef3JunctionToolParameters when one is given.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3JunctionTool : EntityTool<ConcreteIdef3Junction>
    {
        public Idef3JunctionTool(CanvasProcessor canvas, ToolDefinition definition, Idef3JunctionToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3Junction> CreateNewEntity()
        {
            ConcreteIdef3Junction entity = new Idef3Junction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3Junction), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();

            // The pattern check also rejects a null Parameters. In that case, or when JunctionKind
            // is null, the model element keeps whatever kind it was created with.
            if (Parameters is Idef3JunctionToolParameters parameters)
            {
                if (parameters.JunctionKind.HasValue)
                    entity.ModelElement.Kind = parameters.JunctionKind.Value;
            }

            return new CreationResult<ConcreteIdef3Junction>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3Junction);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3Junction);
        }
    }
}
