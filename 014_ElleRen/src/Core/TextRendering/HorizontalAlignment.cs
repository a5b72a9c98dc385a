/*
 * Lists the horizontal text alignments. Left is 0, the default value.
 */
namespace ElleRen.Core.TextRendering
{
	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right,
		Justified
	}
}
