/*
 * Canvas tool for BPMN events: it creates an event with the project's default name and returns the
 * event's typed diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class EventTool : EntityTool<ConcreteBpmnEvent>
    {
        public EventTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnEvent CreateNewEntity()
        {
            // The direct cast throws InvalidCastException if the typed diagram element is not a
            // ConcreteBpmnEvent.
            ConcreteBpmnEvent result = (ConcreteBpmnEvent)
                new BpmnEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnEvent))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnEvent);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnEvent);
        }
    }
}
