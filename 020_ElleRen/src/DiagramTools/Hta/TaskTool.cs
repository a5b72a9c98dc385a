/*
 * Places HTA task shapes. CreateNewEntity builds a Task named with the project's default name,
 * makes its diagram element from empty bounds and applies the default size. The constructor turns
 * off temporary tools for this tool.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.Projecting;
using System.Drawing;


namespace ElleRen.DiagramTools.Hta {
    public class TaskTool : Base.EntityTool<ConcreteTask> {
        public TaskTool(CanvasProcessor canvas)
            : base(canvas) {
            this.AllowTemporaryTools = false;
        }

        public override ConcreteTask CreateNewEntity() {
            ConcreteTask cTask = new Task(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Task))).CreateTypedDiagramElement(RectangleF.Empty);
            cTask.SetDefaultSize();
            return cTask;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteTask);
        }

        public override Type GetElementType() {
            return typeof(Task);
        }
    }
}
