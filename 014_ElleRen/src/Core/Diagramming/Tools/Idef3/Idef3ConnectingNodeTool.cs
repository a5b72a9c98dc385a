/*
 * Provides the canvas tool that creates IDEF3 connecting nodes. CreateNewEntity builds a new
 * Idef3ConnectingNode named through the project's default naming for that type, turns it into its
 * typed diagram element from an empty rectangle and calls SetDefaultSize on it before wrapping it
 * in a CreationResult. The two type getters report the model and diagram element types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ConnectingNodeTool : EntityTool<ConcreteIdef3ConnectingNode>
    {
        public Idef3ConnectingNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3ConnectingNode> CreateNewEntity()
        {
            ConcreteIdef3ConnectingNode entity = new Idef3ConnectingNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3ConnectingNode), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();
            return new CreationResult<ConcreteIdef3ConnectingNode>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3ConnectingNode);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3ConnectingNode);
        }
    }
}
