/*
 * Drop positions relative to a target: before it, into its group, or after it.
 */
namespace DockablePanel.Controls.DockablePanel
{
    public enum DragTargetType
    {
        Before,
        AddToGroup,
        After
    }
}
