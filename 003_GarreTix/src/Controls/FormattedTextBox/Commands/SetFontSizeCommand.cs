/*
 * Sets the font size of a stretch of editor text, as a FormatCommand whose only step is the size
 * call in AppyFormat.
 */
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the font size of text.
	/// </summary>
	public class SetFontSizeCommand : FormatCommand
	{
		#region Fields

		private float fontSize;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetFontSizeCommand(IFormattedTextEditor target, float fontSize)
			: base(target)
		{
			this.fontSize = fontSize;
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
        protected override void AppyFormat(FormattedText content)
        {
			// Applies the float size to the span given by the inherited SavedSelectionStart and
			// SavedSelectionLength.
			content.SetFontSize(SavedSelectionStart, SavedSelectionLength, fontSize);
		}

        #endregion
    }
}
