/*
 * Layer orientation: Horizontal (0, the default) or Vertical.
 */
namespace ElleRen.Core.DiagramItems.LayerDiagram
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
