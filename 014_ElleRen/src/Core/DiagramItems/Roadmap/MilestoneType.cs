/*
 * Milestone shapes numbered from Default (0). The explicit value below makes some names share a
 * number.
 */
namespace ElleRen.Core.DiagramItems.Roadmap
{
    public enum MilestoneType
    {
        Default,
        Ribbon,
        TopStripe,
        BottomStripe,

        DownPentagon,
        UpPentagon,

        /// <summary>
        /// Setting this back to 4 makes DownArrow equal DownPentagon and UpArrow equal UpPentagon
        /// (5). LeftArrow continues at 6, and BottomBookmark ends at 10.
        /// </summary>
        DownArrow = 4,
        UpArrow,

        LeftArrow,
        RightArrow,

        Hexagon,

        TopBookmark,
        BottomBookmark
    }
}
