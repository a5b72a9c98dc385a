/*
 * Converts Ordering values to the lowercase names "default", "ordered" and "unordered" and back,
 * so a value written by ToString reads back as the same value.
 */
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects.Serializers
{
    public static class OrderingSerializer
    {
        /// <summary>
        /// Any value outside the three named members also gives "default".
        /// </summary>
        public static string ToString(Ordering value)
        {
            switch (value)
            {
                case Ordering.Default:
                    return "default";
                case Ordering.Ordered:
                    return "ordered";
                case Ordering.Unordered:
                    return "unordered";
                default:
                    //should never get here
                    return "default";
            }
        }

        /// <summary>
        /// Matching is case-sensitive; null, empty or unknown text, and names such as "Ordered",
        /// all give Default.
        /// </summary>
        public static Ordering FromString(string value)
        {
            switch (value)
            {
                case "default":
                    return Ordering.Default;
                case "ordered":
                    return Ordering.Ordered;
                case "unordered":
                    return Ordering.Unordered;
                default:
                    //should never get here
                    return Ordering.Default;
            }
        }
    }
}
