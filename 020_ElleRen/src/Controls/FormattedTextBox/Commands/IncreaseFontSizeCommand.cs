/*
 * Increases the font size over a saved selection of formatted text, with the FormatCommand base
 * supplying the selection start and length that AppyFormat passes on.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	class IncreaseFontSizeCommand : FormatCommand {
		private int newFontSize;

		public IncreaseFontSizeCommand( IFormattedTextEditor target )
			: base( target ) {
		}

		protected override void AppyFormat( FormattedText content ) {
			content.IncreaseFontSize( SavedSelectionStart, SavedSelectionLength );
		}
	}
}
