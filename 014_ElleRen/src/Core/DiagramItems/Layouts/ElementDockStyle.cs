/*
 * Where an element docks inside its container. None is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Layouts
{
    public enum ElementDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }
}
