/*
 * Canvas tool for BPMN event sub-processes: it is built from a canvas, a tool definition and
 * parameters, makes a sub-process with the project's default name, and returns its default-sized
 * diagram element wrapped in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    public class EventSubProcessTool : EntityTool<ConcreteBpmnEventSubProcess>
    {
        public EventSubProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteBpmnEventSubProcess> CreateNewEntity()
        {
            ConcreteBpmnEventSubProcess result = (ConcreteBpmnEventSubProcess)
                new BpmnEventSubProcess(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnEventSubProcess))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            // The element is wrapped in a CreationResult rather than returned directly, as this
            // tool's CreateNewEntity signature requires.
            return new CreationResult<ConcreteBpmnEventSubProcess>(result);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnEventSubProcess);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnEventSubProcess);
        }
    }
}
