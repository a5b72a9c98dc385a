using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the bold property of a formatted text object.
	/// </summary>
	internal class SetBoldCommand : FormatCommand
	{
		/// <summary>
		/// Creates a new instance of the SetBoldCommand class.
		/// </summary>
        /// <param name="target"></param>
		public SetBoldCommand( IFormattedTextEditor target )
			: base( target )
		{ }

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// The range is the selection saved by the base command, not the live selection, so
			// Redo formats the same characters even after the caret moves.
			content.SetBold( SavedSelectionStart , SavedSelectionLength );
		}
	}
}
