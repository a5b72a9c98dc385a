/*
 * Vertical or horizontal direction. Vertical is zero, the default.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum Orientation
{
    Vertical = 0,
    Horizontal
}
