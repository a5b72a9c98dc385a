/*
 * Enumerates command kinds: auto size and arrange, six alignments plus grid, matching sizes,
 * stacking order changes, and setting documentation.
 */
namespace ElleRen.Commands
{
	public enum CommandType
	{
		AutoSize,
		AutoArrange,
		AlignLeft,
		AlignRight,
		AlignTop,
		AlignBottom,
		AlignHorizontalCenter,
		AlignVerticalCenter,
		AlignToGrid,
		MakeSameWidth,
		MakeSameHeight,
		MakeSameBoth,
		BringToFront,
		BringToBack,
		ForwardOne,
		BackOne,
		SetDocumentation
	}
}
