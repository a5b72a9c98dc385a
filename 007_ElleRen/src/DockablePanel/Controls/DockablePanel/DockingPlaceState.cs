/*
 * Docking place states: normal, minimized, maximized or closed, numbered from zero.
 */
namespace DockablePanel.Controls.DockablePanel
{
    public enum DockingPlaceState
    {
        Normal,
        Minimized,
        Maximized,
        Closed
    }
}
