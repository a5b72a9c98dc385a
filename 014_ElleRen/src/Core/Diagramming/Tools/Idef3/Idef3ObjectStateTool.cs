/*
 * Provides the canvas tool that creates IDEF3 object states. CreateNewEntity creates a
 * default-named Idef3ObjectState, builds and default-sizes its diagram element, and copies the
 * individual flag from Idef3ObjectStateToolParameters onto the model element.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ObjectStateTool : EntityTool<ConcreteIdef3ObjectState>
    {
        public Idef3ObjectStateTool(CanvasProcessor canvas, ToolDefinition definition, Idef3ObjectStateToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3ObjectState> CreateNewEntity()
        {
            ConcreteIdef3ObjectState entity = new Idef3ObjectState(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3ObjectState), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();

            // Unlike in the junction tools, the flag here is not optional. Whenever the parameters
            // match, Individual is overwritten, whether true or false, while a null or different
            // parameter object leaves it untouched.
            if (Parameters is Idef3ObjectStateToolParameters parameters)
            {
                entity.ModelElement.Individual = parameters.IsIndividual;
            }

            return new CreationResult<ConcreteIdef3ObjectState>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3ObjectState);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3ObjectState);
        }
    }
}
