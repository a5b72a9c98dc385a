/*
 * Selectable styled panel for tab bodies; its DPI layout update does nothing.
 */
using GarreTix.Common.Gui.Resizing;

namespace GarreTix.Controls.CustomTabControl
{
    public class BodyPanel : StyledPanel.SelectablePanel, IIndependentZoomable
    {
        public void UpdateLayoutByCurrentDpi()
        {
        }
    }
}
