using System.Drawing;
using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for changing the text color of a formatted text object.
	/// </summary>
	internal class SetColorCommand : FormatCommand
	{
		Color color;

		/// <summary>
		/// Creates a new instance of the SetColorCommand class.
		/// </summary>
        /// <param name="target"></param>
        /// <param name="color"></param>
		public SetColorCommand( IFormattedTextEditor target , Color color )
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
			// Colors only the saved selection range; the previous colors are kept by the base
			// command.
			content.SetColor( SavedSelectionStart , SavedSelectionLength , color );
		}
	}
}
