/*
 * Layout, ordering and documentation commands; implicit values run from AutoSize (0) to
 * SetDocumentation (16).
 */
namespace ElleRen.Core.Commands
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
