/*
 * Resizing directions used by the dockable panel, with None as the first value.
 */
namespace ElleRen.Controls.DockablePanel
{
    public enum ResizingType { None, Horizontal, Vertical };
}
