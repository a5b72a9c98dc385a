/*
 * Container modes: docked, floating window, or auto-hidden on the left or right.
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
}
