using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets a text into bold.
	/// </summary>
	public class SetBoldCommand : FormatCommand
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetBoldCommand(IFormattedTextEditor target)
			: base(target)
		{}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
        protected override void AppyFormat(FormattedText content)
		{
			// Passes null as the bold value to SetBold.
			content.SetBold(SavedSelectionStart, SavedSelectionLength, null);
		}

		#endregion
	}
}
