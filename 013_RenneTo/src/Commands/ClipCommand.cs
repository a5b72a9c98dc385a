/*
 * Drawing command that asks the writer to begin clipping against the clip path named by ClipPath.
 */
namespace RenneTo.Commands
{
	public class ClipCommand: ISvgDrawingCommand
	{
		// Fields
		
		string clipPath;
		
		// Properties
			
		public string ClipPath
		{
			get{ return clipPath; }
			set{ clipPath = value; }
		}
		
		// Methods
			
		public void Execute (SvgWriter writer)
		{
			writer.WriteBeginClip (clipPath);
		}
	}
}
