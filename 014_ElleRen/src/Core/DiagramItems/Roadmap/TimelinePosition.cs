/*
 * Holds two enums. One places a timeline at the top or bottom; the other picks its time unit, with
 * None and Auto ahead of Days.
 */
namespace ElleRen.Core.DiagramItems.Roadmap
{
    public enum TimelinePosition
    {
        Top,
        Bottom
    }

    public enum TimelineUnit
    {
        None,
        Auto,
        Days,
        Weeks,
        Months,
        Quarters,
        Years
    }
}
