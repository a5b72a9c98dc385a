/*
 * Maps the field ordering setting to and from lowercase tokens with two static switches. Each
 * named member round-trips through its token, and anything unrecognised in either direction
 * becomes Default.
 */
namespace ElleRen.Core.DiagramItems.Uml.Serializers
{
    public static class OrderingSerializer
    {
        public static string ToString(DiagramItems.Fields.Ordering value)
        {
            switch (value)
            {
                case DiagramItems.Fields.Ordering.Default:
                    return "default";
                case DiagramItems.Fields.Ordering.Ordered:
                    return "ordered";
                case DiagramItems.Fields.Ordering.Unordered:
                    return "unordered";
                // An enum value cast from an undefined integer is still written, as "default",
                // instead of failing.
                default:
                    return "default";
            }
        }

        public static DiagramItems.Fields.Ordering FromString(string value)
        {
            switch (value)
            {
                case "ordered":
                    return DiagramItems.Fields.Ordering.Ordered;
                case "unordered":
                    return DiagramItems.Fields.Ordering.Unordered;
                // Covers "default" as well as null, empty or differently cased text, since string
                // matching is exact and case-sensitive.
                default:
                    return DiagramItems.Fields.Ordering.Default;
            }
        }
    }
}
