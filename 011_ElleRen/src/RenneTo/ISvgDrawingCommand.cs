/*
 * Contract for a drawing step that emits itself through an SvgWriter.
 */
namespace RenneTo
{
	public interface ISvgDrawingCommand
	{
		void Execute(SvgWriter writer);
	}
}
