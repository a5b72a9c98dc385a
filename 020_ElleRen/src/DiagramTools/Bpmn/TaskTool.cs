/*
 * Canvas tool for BPMN tasks: it creates a task with the project's default name and returns its
 * typed diagram element after setting a default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class TaskTool : EntityTool<ConcreteBpmnTask>
    {
        public TaskTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnTask CreateNewEntity()
        {
            // The direct cast throws InvalidCastException if the typed diagram element is not a
            // ConcreteBpmnTask.
            ConcreteBpmnTask result = (ConcreteBpmnTask)
                new BpmnTask(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnTask))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnTask);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnTask);
        }
    }
}
