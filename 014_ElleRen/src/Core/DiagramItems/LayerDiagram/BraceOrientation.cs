/*
 * Which side a brace faces. Left is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.LayerDiagram
{
    public enum BraceOrientation
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
