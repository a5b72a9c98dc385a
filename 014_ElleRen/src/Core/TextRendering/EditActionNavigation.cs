/*
 * Lists the directions for moving to another edit action.
 */
using ElleRen.Core.Commands.ContextCommands;

namespace ElleRen.Core.TextRendering
{
	public enum EditActionNavigation
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 matches no member.
		/// </summary>
		Next = 1,
		Previous,

		Left,
		Right,

		Up,
		Down
	}
}
