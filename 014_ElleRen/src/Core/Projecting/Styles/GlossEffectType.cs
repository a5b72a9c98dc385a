/*
 * Gloss effect shape: none, flat, inclined, diagonal, rounded or left-rounded.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Styles;

public enum GlossEffectType
{
    None = 0,
    Flat,
    Inclined,
    Diagonal,
    Rounded,
    LeftRounded
}
