using System.Drawing;
using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;

using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the font family of a formatted text object.
	/// </summary>
	internal class SetFontFamilyCommand : FormatCommand
	{
		FontFamily fontFamily;

		/// <summary>
		/// Creates a new instance of the SetFontFamilyCommand class.
		/// </summary>
        /// <param name="target"></param>
        /// <param name="fontFamily"></param>
		public SetFontFamilyCommand( IFormattedTextEditor target , FontFamily fontFamily )
			: base( target )
		{
			this.fontFamily = fontFamily;
		}

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// Applied to the saved selection range, so the same characters change on every run.
			content.SetFontFamily( SavedSelectionStart , SavedSelectionLength , fontFamily );
		}

	}
}
