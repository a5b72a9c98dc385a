using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;

using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the italic property of a formatted text object.
	/// </summary>
	internal class SetItalicCommand : FormatCommand
	{

		/// <summary>
		/// Creates a new instance of the SetItalicCommand class.
		/// </summary>
        /// <param name="target"></param>
		public SetItalicCommand( IFormattedTextEditor target )
			: base( target )
		{ }

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// Uses the saved selection range so that Redo formats the same characters.
			content.SetItalic( SavedSelectionStart , SavedSelectionLength );
		}	
	}
}
