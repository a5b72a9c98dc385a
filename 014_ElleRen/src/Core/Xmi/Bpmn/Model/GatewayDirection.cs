/*
 * Lists gateway directions; Unspecified is zero and therefore the default.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum GatewayDirection
{
	Unspecified,
	Converging,
	Diverging,
	Mixed
}
