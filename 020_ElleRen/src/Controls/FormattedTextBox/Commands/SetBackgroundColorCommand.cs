using System.Drawing;
using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the background color of a formatted text object.
	/// </summary>
	internal class SetBackgroundColorCommand : FormatCommand
	{
		Color color;

		/// <summary>
		/// Creates a new instance of the SetBackgroundColorCommand class.
		/// </summary>
        /// <param name="target"></param>
        /// <param name="color"></param>
		public SetBackgroundColorCommand( IFormattedTextEditor target , Color color )
			: base( target )
		{
			this.color = color;
		}

		/// <summary>
		/// Applies the formatting.
		/// </summary>
        /// <param name="content"></param>
		protected override void AppyFormat( FormattedText content )
		{
			// Works on the saved selection range, so Undo and Redo touch the same characters.
			content.SetBackground( SavedSelectionStart , SavedSelectionLength , color );
		}
	}
}
