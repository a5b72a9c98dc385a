/*
 * Matches a fixed run of words separated by gaps. It does this by building one Sequence and
 * passing parsing to it.
 */
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
	public class Words : Unit
	{
		private Sequence sequence;

		public Words(params string[] words) : this(UnitType._Irrelevant, words)
		{
		}

		public Words(UnitType type, params string[] words)
		{
			this.type = type;
			sequence = new Sequence(type);
			// ("public", "static") builds Word, Gap, Word. A single word builds no gap, and an
			// empty array makes Last() throw.
			for (int i = 0; i < words.Length - 1; i++)
			{
				sequence.Units.Add(new Word(words[i]));
				sequence.Units.Add(Gap.Instance);
			}

			sequence.Units.Add(new Word(words.Last()));
		}

		public override bool Parse(ParserContext context)
		{
			// Copied on each call so that any later change to IsOptional reaches the inner
			// sequence.
			sequence.IsOptional = IsOptional;
			return sequence.Parse(context);
		}
	}
}
