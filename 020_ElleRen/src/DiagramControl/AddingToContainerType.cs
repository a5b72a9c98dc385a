/*
 * Three conditions, by overlap or by cursor position, for adding into a container.
 */
namespace ElleRen.DiagramControl
{
    public enum AddingToContainerType
    {
        PartiallyOverlapped, FullyOverlapped, WhenCursorOverContainer
    }
}
