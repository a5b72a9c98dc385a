/*
 * Resizing directions: none, horizontal or vertical, numbered from zero in that order.
 */
namespace ElleRen.Controls.DockablePanel
{
    public enum ResizingType
    {
        None,
        Horizontal,        
        Vertical        
    }
}
