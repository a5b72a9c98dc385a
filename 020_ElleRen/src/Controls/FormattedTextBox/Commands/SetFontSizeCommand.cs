using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the font size of a formatted text object.
	/// </summary>
	internal class SetFontSizeCommand : FormatCommand
	{
		float fontSize;
		
		/// <summary>
		/// Creates a new instance of the SetFontSizeCommand class.
		/// </summary>
        /// <param name="target"></param>
        /// <param name="fontSize"></param>
		public SetFontSizeCommand( IFormattedTextEditor target , float fontSize )
			: base( target )
		{
			this.fontSize = fontSize;
		}

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// The size is passed through unchecked; FormattedText decides how a zero or negative
			// value is handled.
			content.SetFontSize( SavedSelectionStart , SavedSelectionLength , fontSize );
		}
	}
}
