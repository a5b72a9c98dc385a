/*
 * Holds one header button's panel, its layout rectangle, and whether that panel is shown as
 * checked.
 */
using DockablePanel.Controls.DockablePanel;
using System.Drawing;

namespace DockablePanel.Controls.DockablePanel;

public class HeaderButton
{
    public Rectangle Bounds { get; set; }
    public DockingWrappedPanel Panel { get; set; }
    public bool Checked { get; set; }
    public HeaderButton(DockingWrappedPanel panel)
    {
        Panel = panel;
    }
}
