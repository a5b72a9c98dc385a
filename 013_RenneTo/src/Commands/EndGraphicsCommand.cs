/*
 * Drawing command whose execution asks the SvgWriter to end graphics.
 */
namespace RenneTo.Commands
{
	public class EndGraphicsCommand : ISvgDrawingCommand
	{
		public void Execute (SvgWriter writer)
		{
			writer.WriteEndGraphics ();
		}
	}
}
