/*
 * Canvas tool for BPMN data inputs: it creates a data input with the project's default name, takes
 * its typed diagram element and gives it a default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class DataInputTool : EntityTool<ConcreteBpmnDataInput>
    {
        public DataInputTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnDataInput CreateNewEntity()
        {
            ConcreteBpmnDataInput result = (ConcreteBpmnDataInput)
                new BpmnDataInput(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataInput))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataInput);
        }

        /// <summary>
        /// Reports the model type, paired with the diagram type above; both must match what
        /// CreateNewEntity builds.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(BpmnDataInput);
        }
    }
}
