/*
 * Dockable panel enumerations: container modes, docking place states, full or compact panel modes,
 * minimize and restore animations, and drop positions before, into a group, or after a target.
 */
namespace DockablePanel.Controls.DockablePanel
{
    public enum ContainerMode
    {
        Docked,
        FloatWindow,
        LeftAutoHiddenPanel,
        RightAutoHiddenPanel
    }

    public enum DockingPlaceState
    {
        Normal, Minimized, Maximized, Closed
    }

    public enum PanelMode
    {
        Full, Compact
    }


    public enum DockingPlaceAnimation
    {
        None,Minimizing, Restoring
    }


    public enum DragTargetType
    {
        Before, AddToGroup, After        
    }

}
