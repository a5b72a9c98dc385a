/*
 * Provides a canvas tool that places hierarchical task analysis tasks. It builds a Task model
 * object under the project's default name, wraps it in a ConcreteTask diagram element, and reports
 * both types to the EntityTool base.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.Stereotypes;
using Task = ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis.Task;
namespace ElleRen.Core.Diagramming.Tools.Hta
{
    public class TaskTool : EntityTool<ConcreteTask>
    {
        public TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            AllowTemporaryTools = false;
        }

        public override CreationResult<ConcreteTask> CreateNewEntity()
        {
            // The element starts with an empty rectangle, so the next line must supply its default
            // size.
            var e = new Task(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Task), (Stereotype)null)).CreateTypedDiagramElement(RectangleF.Empty);
            e.SetDefaultSize();
            return new CreationResult<ConcreteTask>(e);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTask);
        }

        public override Type GetElementType()
        {
            return typeof(Task);
        }
    }
}
