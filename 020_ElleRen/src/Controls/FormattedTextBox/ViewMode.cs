/*
 * Two view modes: Draft with value 0 and PrintLayout with value 1.
 */
namespace ElleRen.Controls.FormattedTextBox
{
	public enum ViewMode
	{
		Draft = 0,
		PrintLayout = 1
	}

}
