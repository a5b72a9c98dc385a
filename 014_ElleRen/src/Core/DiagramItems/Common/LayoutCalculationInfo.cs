namespace ElleRen.Core.DiagramItems.Common
{
    /// <summary>
    /// What an element's layout calculation found: the y coordinate where its laid out content
    /// ends, from which the height it needs follows; none when the element reports no content.
    /// </summary>
    public class LayoutCalculationInfo
    {
        public LayoutCalculationInfo()
        {
        }

        public LayoutCalculationInfo(float contentBottom)
        {
            ContentBottom = contentBottom;
        }

        /// <summary>The y coordinate below the last laid out part; null when none was given.</summary>
        public float? ContentBottom { get; }

        /// <summary>The y coordinate below the last laid out part, 0 when none was given.</summary>
        public float LastY => ContentBottom ?? 0;
    }
}
