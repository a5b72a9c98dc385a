using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    /// <summary>
    /// The type of the gateways the gateway tool places; null for the gateway's default type.
    /// </summary>
    public class GatewayToolParameters : ToolParameters
    {
        public GatewayToolParameters(GatewayType gatewayType)
        {
            GatewayType = gatewayType;
        }

        public GatewayType GatewayType { get; }
    }
}
