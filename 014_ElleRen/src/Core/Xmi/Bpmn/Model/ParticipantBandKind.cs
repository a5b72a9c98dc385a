/*
 * Lists six participant band positions: top, middle and bottom, each initiating or not.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum ParticipantBandKind
{
	TopInitiating,
	MiddleInitiating,
	BottomInitiating,
	TopNonInitiating,
	MiddleNonInitiating,
	BottomNonInitiating
}
