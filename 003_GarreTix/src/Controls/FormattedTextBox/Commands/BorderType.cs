/*
 * Names one side of a border, or All for every side at once.
 */
namespace GarreTix.Controls.FormattedTextBox.Commands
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
