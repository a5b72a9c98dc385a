/*
 * Canvas tool for BPMN lanes: it creates a lane with the project's default name and returns its
 * typed diagram element after setting a default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class LaneTool : EntityTool<ConcreteBpmnLane>
    {
        public LaneTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnLane CreateNewEntity()
        {
            // The cast throws InvalidCastException if the created diagram element is not a
            // ConcreteBpmnLane.
            ConcreteBpmnLane result = (ConcreteBpmnLane)
                new BpmnLane(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnLane))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnLane);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnLane);
        }
    }
}
