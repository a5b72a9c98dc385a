/*
 * Lists message visibility kinds: Initiating, the zero default, or NonInitiating.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum MessageVisibleKind
{
	Initiating,
	NonInitiating
}
