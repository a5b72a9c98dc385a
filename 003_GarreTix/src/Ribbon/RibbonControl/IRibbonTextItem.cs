/*
 * A ribbon item with text that may be editable, text bounds, a tag and ConfirmText.
 */
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IRibbonTextItem
	{
		string Text { get; set; }
		Rectangle TextBounds { get; }
		bool AllowTextEditing { get; set; }
		object Tag { get; set; }
		void ConfirmText();
	}
}
