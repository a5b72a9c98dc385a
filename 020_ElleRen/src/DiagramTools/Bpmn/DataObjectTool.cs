/*
 * Canvas tool for BPMN data objects: each call to CreateNewEntity makes a new data object named by
 * the project's default naming and returns its diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class DataObjectTool : EntityTool<ConcreteBpmnDataObject>
    {
        public DataObjectTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnDataObject CreateNewEntity()
        {
            // The direct cast throws InvalidCastException if the typed diagram element is not a
            // ConcreteBpmnDataObject.
            ConcreteBpmnDataObject result = (ConcreteBpmnDataObject)
                new BpmnDataObject(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataObject))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataObject);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnDataObject);
        }
    }
}
