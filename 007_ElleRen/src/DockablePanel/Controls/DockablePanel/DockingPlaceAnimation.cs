/*
 * Animation states: none, minimizing or restoring, with None at zero as the default.
 */
namespace DockablePanel.Controls.DockablePanel
{
    public enum DockingPlaceAnimation
    {
        None,
        Minimizing,
        Restoring
    }
}
