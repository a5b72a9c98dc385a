/*
 * Maps the field uniqueness setting to and from lowercase tokens with two static switches, so that
 * each named member round-trips through its own token. Unmatched values in either direction become
 * Default.
 */
namespace ElleRen.Core.DiagramItems.Uml.Serializers
{
    public static class UniquenessSerializer
    {
        public static string ToString(DiagramItems.Fields.Uniqueness value)
        {
            switch (value)
            {
                case DiagramItems.Fields.Uniqueness.Default:
                    return "default";
                case DiagramItems.Fields.Uniqueness.Unique:
                    return "unique";
                case DiagramItems.Fields.Uniqueness.Nonunique:
                    return "nonunique";
                // A value cast from an undefined integer is written as "default" rather than
                // throwing.
                default:
                    return "default";
            }
        }

        public static DiagramItems.Fields.Uniqueness FromString(string value)
        {
            switch (value)
            {
                case "default":
                    return DiagramItems.Fields.Uniqueness.Default;
                case "unique":
                    return DiagramItems.Fields.Uniqueness.Unique;
                case "nonunique":
                    return DiagramItems.Fields.Uniqueness.Nonunique;
                // String matching is exact and case-sensitive, so "Unique", null or empty input
                // all land here as Default.
                default:
                    return DiagramItems.Fields.Uniqueness.Default;
            }
        }
    }
}
