/*
 * Multiplicity strings for ERD relation ends in range notation, where "0..*" stands for zero or
 * more.
 */
namespace ElleRen.Core.DiagramItems.Erd
{
	public static class ErdRelationMultiplicities
	{
		public const string One = "1";
		public const string ZeroOrOne = "0..1";
		public const string ZeroOrMore = "0..*";
		public const string OneOrMore = "1..*";
		public const string Many = "*";
	}
}
