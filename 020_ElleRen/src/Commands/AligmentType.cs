/*
 * Enumerates alignment kinds: four edges, two centerings and snapping to the grid, numbered from
 * zero in declaration order.
 */
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;

namespace ElleRen.Commands {
    /// <summary>
    /// Aligment Types
    /// </summary>
    public enum AligmentType {
        Left = 0,
        Right,
        Top,
        Bottom,
        CenterVertically,
        CenterHorizontally,
        ToGrid
    }
}
