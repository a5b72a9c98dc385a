/*
 * Where a caption is drawn beside its item, or whether it is hidden. Hidden is zero.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Documentation;

public enum CaptionStyle
{
    Hidden = 0,
    Below,
    Above
}
