/*
 * Page orientation: portrait, the zero default, or landscape.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum PaperOrientation
{
    Portrait = 0,
    Landscape
}
