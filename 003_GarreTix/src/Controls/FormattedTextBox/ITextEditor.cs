/*
 * Exposes an editor's selection as start/length and from/to pairs; SelectionEnd is read-only.
 */
namespace GarreTix.Controls.FormattedTextBox
{
	public interface ITextEditor
	{
		int SelectionEnd
		{
			get;
		}
		int SelectionFrom
		{
			get;
			set;
		}
		int SelectionLength
		{
			get;
			set;
		}
		int SelectionStart
		{
			get;
			set;
		}
		int SelectionTo
		{
			get;
			set;
		}
	}
}
