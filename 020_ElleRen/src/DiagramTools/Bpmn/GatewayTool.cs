using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    /// <summary>
    /// Palette tool that places a BPMN gateway under the project's default name for BpmnGateway.
    /// </summary>
    public class GatewayTool : EntityTool<ConcreteBpmnGateway>
    {
        public GatewayTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteBpmnGateway CreateNewEntity()
        {
            // Built with an empty rectangle, so the following SetDefaultSize call is what gives
            // the gateway its size.
            ConcreteBpmnGateway result = (ConcreteBpmnGateway)
                new BpmnGateway(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnGateway))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            return result;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnGateway);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnGateway);
        }
    }
}
