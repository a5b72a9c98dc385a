/*
 * Names a single border side, or All for every side.
 */
#region Usings


#endregion

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public enum BorderType
	{
		Left,
		Right,
		Top,
		Bottom,
		All
	}
}
