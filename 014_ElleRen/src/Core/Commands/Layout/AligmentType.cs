/*
 * Alignment targets: the four edges, vertical or horizontal centre, or the grid.
 */
namespace ElleRen.Core.Commands.Layout
{
    public enum AligmentType
    {
        Left,
        Right,
        Top,
        Bottom,
        CenterVertically,
        CenterHorizontally,
        ToGrid
    }
}
