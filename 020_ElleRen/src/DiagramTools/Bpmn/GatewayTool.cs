/*
 * Canvas tool for BPMN gateways: it creates a gateway with the project's default name, sizes its
 * diagram element, then applies the gateway type from the tool parameters before wrapping the
 * result in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    public class GatewayTool : EntityTool<ConcreteBpmnGateway>
    {
        public GatewayTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteBpmnGateway> CreateNewEntity()
        {
            ConcreteBpmnGateway result = (ConcreteBpmnGateway)
                new BpmnGateway(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnGateway))).
                    CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            result.SetDefaultSize();
            // A null type leaves the gateway's own default type.
            if (Parameters is GatewayToolParameters parameters && parameters.GatewayType != null)
                result.ModelElement.GatewayType = parameters.GatewayType;
            return new CreationResult<ConcreteBpmnGateway>(result);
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
