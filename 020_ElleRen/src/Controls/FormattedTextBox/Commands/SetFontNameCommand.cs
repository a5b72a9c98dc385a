using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the font name of a formatted text object.
	/// </summary>
	internal class SetFontNameCommand : FormatCommand
	{
		string fontName;

		/// <summary>
		/// Creates a new instance of the SetFontNameCommand class.
		/// </summary>
        /// <param name="target"></param>
        /// <param name="fontName"></param>
		public SetFontNameCommand( IFormattedTextEditor target , string fontName )
			: base( target )
		{
			this.fontName = fontName;
		}

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// The font name is passed through unchecked; FormattedText decides how an unknown name
			// is handled.
			content.SetFontName( SavedSelectionStart , SavedSelectionLength , fontName );
		}
	}
}
