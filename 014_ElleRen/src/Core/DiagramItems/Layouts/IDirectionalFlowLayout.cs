/*
 * Declares a layout whose flow is set by three separate direction flags, plus a switch for
 * alternating the flow direction.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Layouts
{
    public interface IDirectionalFlowLayout
    {
        bool IsRightToLeft { get; set; }
        bool IsBottomToTop { get; set; }
        bool IsVertical { get; set; }

        bool AlternateFlowDirection { get; set; }
    }
}
