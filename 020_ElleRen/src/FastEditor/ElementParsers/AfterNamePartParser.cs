/*
 * Passes each line after the name, with a running index, to the element parser until a separator
 * line hands over to partition zero.
 */
namespace ElleRen.FastEditor.ElementParsers
{
	class AfterNamePartParser : PartParser
	{
		internal AfterNamePartParser(ElementParser parser)
			: base(parser)
		{
		}

		internal override PartParser Parse(string text, bool isLastLine)
		{
			if (IsSeparator(text))
				return new OtherPartitionPartParser(Parser, 0);

			Parser.ProcessParsedAfterName(text, Counter);
			Counter++;
			return this;
		}
	}
}
