/*
 * Converts UmlAggregationKind values to the lowercase names "none", "composite" and "shared" and
 * back, falling back to None for anything not matched.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects.Serializers
{
    public static class AggregationKindSerializer
    {
        /// <summary>
        /// Any value outside the three named members also gives "none".
        /// </summary>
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
                default:
                    //should never get here
                    return "none";
            }
        }

        /// <summary>
        /// The "none" written by ToString has no case of its own here; it reaches None through the
        /// default branch, as do null, unknown text and differently cased names such as "Shared".
        /// </summary>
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
                default:
                    //should never get here
                    return UmlAggregationKind.None;
            }
        }
    }
}
