/*
 * Lists the alignments of text at a tab stop: left, center or right.
 */
namespace ElleRen.Core.TextRendering
{
	public enum TabAlignment
	{
		Left,
		Center,
		Right
	}
}
