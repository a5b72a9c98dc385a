/*
 * Sets the font of a stretch of editor text by name, as a FormatCommand whose only step is the
 * name call in AppyFormat.
 */
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the name of the font.
	/// </summary>
	public class SetFontNameCommand : FormatCommand
	{
		#region Fields

		private string fontName;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetFontNameCommand(IFormattedTextEditor target, string fontName)
			: base(target)
		{
			this.fontName = fontName;
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
        protected override void AppyFormat(FormattedText content)
        {
			// Passes the name string as given, with the span taken from the inherited
			// SavedSelectionStart and SavedSelectionLength.
			content.SetFontName(SavedSelectionStart, SavedSelectionLength, fontName);
		}

        #endregion
    }
}
