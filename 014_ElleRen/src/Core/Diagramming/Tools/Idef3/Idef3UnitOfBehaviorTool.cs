/*
 * Provides the canvas tool that creates IDEF3 units of behavior. CreateNewEntity creates an
 * Idef3UnitOfBehavior named by the project's default naming for that type, turns it into its typed
 * diagram element from an empty rectangle and calls SetDefaultSize on it; tool parameters are not
 * read. The type getters report the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3UnitOfBehaviorTool : EntityTool<ConcreteIdef3UnitOfBehavior>
    {
        public Idef3UnitOfBehaviorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3UnitOfBehavior> CreateNewEntity()
        {
            ConcreteIdef3UnitOfBehavior entity = new Idef3UnitOfBehavior(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3UnitOfBehavior), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();

            return new CreationResult<ConcreteIdef3UnitOfBehavior>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3UnitOfBehavior);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3UnitOfBehavior);
        }
    }
}
