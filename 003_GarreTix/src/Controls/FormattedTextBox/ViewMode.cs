/*
 * Chooses draft or print-layout rendering; WYSIWYG and ViewWithMarginLines equal PrintLayout.
 */
using GarreTix.Common;
using System.Drawing.Printing;

namespace GarreTix.Controls.FormattedTextBox
{
	public enum ViewMode
	{
		Draft,
		PrintLayout,
		WYSIWYG = PrintLayout,
		ViewWithMarginLines = PrintLayout
	}
}
