/*
 * Canvas tool for BPMN data stores: it builds a data store with the project's default name and
 * returns its typed diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class DataStoreTool : EntityTool<ConcreteBpmnDataStore>
    {
        public DataStoreTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnDataStore CreateNewEntity()
        {
            // The element is created from an empty rectangle; the cast throws InvalidCastException
            // if it is not a ConcreteBpmnDataStore.
            ConcreteBpmnDataStore result = (ConcreteBpmnDataStore)
                new BpmnDataStore(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataStore))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataStore);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnDataStore);
        }
    }
}
