/*
 * Sets the font family of a stretch of editor text, as a FormatCommand whose only step is the
 * family call in AppyFormat.
 */
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the font family of text.
	/// </summary>
	public class SetFontFamilyCommand : FormatCommand
	{
		#region Fields

		/// <summary>
		/// A System.Drawing.FontFamily object, unlike the plain string that SetFontNameCommand
		/// uses.
		/// </summary>
		private FontFamily fontFamily;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetFontFamilyCommand(IFormattedTextEditor target, FontFamily fontFamily)
			: base(target)
		{
			this.fontFamily = fontFamily;
		}
		
		#endregion
		#region Overriden members

		/// <inheritdoc/>
		protected override void AppyFormat(FormattedText content)
		{
			// The span comes from the inherited SavedSelectionStart and SavedSelectionLength.
			content.SetFontFamily(SavedSelectionStart, SavedSelectionLength, fontFamily);
		}

		#endregion
	}

}
