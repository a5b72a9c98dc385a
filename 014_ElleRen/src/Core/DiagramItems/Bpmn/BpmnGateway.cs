/*
 * Two enums for gateways; Unspecified and Exclusive are each zero.
 */
namespace ElleRen.Core.DiagramItems.Bpmn;

public enum GatewayDirection
{
    Unspecified,
    Converging,
    Diverging,
    Mixed,
}

public enum EventBasedGatewayType
{
    Exclusive,
    Parallel,
}
