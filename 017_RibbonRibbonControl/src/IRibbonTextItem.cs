/*
 * Text item contract covering text, its bounds, an editing flag, a tag and a call confirming the
 * text.
 */
using System.Drawing;

namespace Ribbon.RibbonControl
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
