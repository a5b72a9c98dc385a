/*
 * Panel display modes: Full, which is zero and the default, and Compact.
 */
namespace DockablePanel.Controls.DockablePanel
{
    public enum PanelMode
    {
        Full,
        Compact
    }
}
