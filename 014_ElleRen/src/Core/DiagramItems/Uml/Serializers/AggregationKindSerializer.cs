/*
 * Converts UML aggregation kinds to and from lowercase text tokens, with one static method for
 * each direction and no shared state. Unrecognised input in either direction falls back to None.
 */
namespace ElleRen.Core.DiagramItems.Uml.Serializers
{
    public static class AggregationKindSerializer
    {
        public static string ToString(UmlAggregationKind value)
        {
            switch (value)
            {
                case UmlAggregationKind.None:
                    return "none";
                case UmlAggregationKind.Composite:
                    return "composite";
                case UmlAggregationKind.Shared:
                    return "shared";
                // Values outside the three named members are written as "none".
                default:
                    return "none";
            }
        }

        public static UmlAggregationKind FromString(string value)
        {
            switch (value)
            {
                case "default":
                    return UmlAggregationKind.None;
                case "composite":
                    return UmlAggregationKind.Composite;
                case "shared":
                    return UmlAggregationKind.Shared;
                // The "none" token written by ToString has no case of its own; it lands here and
                // still reads back as None, as do null and unknown strings.
                default:
                    return UmlAggregationKind.None;
            }
        }
    }
}
