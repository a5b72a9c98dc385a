/*
 * Lists event-based gateway kinds: Exclusive, the zero default, or Parallel.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum EventBasedGatewayType
{
	Exclusive, Parallel
}
