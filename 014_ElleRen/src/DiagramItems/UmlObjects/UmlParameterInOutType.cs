/*
 * Parameter direction: in or out, numbered 0 and 1.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	public enum UmlParameterInOutType
	{
		In = 0, Out = 1
	}
}
