/*
 * Fixed multiplicity labels for relation ends, in range notation, with an asterisk for an
 * unbounded upper limit.
 */
namespace ElleRen.DiagramItems.ErdItems
{
    public static class ErdRelationMultiplicities
    {
        public const string One = "1";
        public const string ZeroOrOne = "0..1";
        public const string ZeroOrMore = "0..*";
        public const string OneOrMore = "1..*";
		public const string More = "*";
    }
}
