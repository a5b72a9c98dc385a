/*
 * Converts Uniqueness values to the lowercase names "default", "unique" and "nonunique" and back,
 * so a value written by ToString reads back as the same value.
 */
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects.Serializers
{
    public static class UniquenessSerializer
    {
        /// <summary>
        /// Any value outside the three named members also gives "default".
        /// </summary>
        public static string ToString(Uniqueness value)
        {
            switch (value)
            {
                case Uniqueness.Default:
                    return "default";
                case Uniqueness.Unique:
                    return "unique";
                case Uniqueness.Nonunique:
                    return "nonunique";
                default:
                    //should never get here
                    return "default";
            }
        }

        /// <summary>
        /// Matching is case-sensitive; null, empty or unknown text, and names such as "Unique", all
        /// give Default.
        /// </summary>
        public static Uniqueness FromString(string value)
        {
            switch (value)
            {
                case "default":
                    return Uniqueness.Default;
                case "unique":
                    return Uniqueness.Unique;
                case "nonunique":
                    return Uniqueness.Nonunique;
                default:
                    //should never get here
                    return Uniqueness.Default;
            }
        }
    }
}
