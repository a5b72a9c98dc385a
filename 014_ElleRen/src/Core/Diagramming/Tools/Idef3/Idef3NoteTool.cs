/*
 * Provides the canvas tool that creates IDEF3 notes. CreateNewEntity makes an Idef3Note named by
 * the project's default naming for that type, turns it into its typed diagram element from an
 * empty rectangle and calls SetDefaultSize before returning it in a CreationResult. The type
 * getters report the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3NoteTool : EntityTool<ConcreteIdef3Note>
    {
        public Idef3NoteTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3Note> CreateNewEntity()
        {
            ConcreteIdef3Note entity = new Idef3Note(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3Note), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();
            return new CreationResult<ConcreteIdef3Note>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3Note);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3Note);
        }
    }
}
