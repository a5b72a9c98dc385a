/*
 * Sets a background colour on a stretch of editor text, as a FormatCommand whose only step is the
 * colour call in AppyFormat.
 */
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the background color of text.
	/// </summary>
	public class SetBackgroundColorCommand : FormatCommand
	{
		#region Fields

		private Color color;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetBackgroundColorCommand(IFormattedTextEditor target, Color color)
			: base(target)
		{
			this.color = color;
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
		protected override void AppyFormat(FormattedText content)
		{
			// Colours the span given by SavedSelectionStart and SavedSelectionLength, which are
			// inherited from FormatCommand.
			content.SetBackground(SavedSelectionStart, SavedSelectionLength, color);
		}

		#endregion
	}
}
