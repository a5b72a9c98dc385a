/*
 * Handles the single name line by passing it to the element parser's name hook, then hands the
 * next line to an AfterNamePartParser.
 */
namespace ElleRen.FastEditor.ElementParsers
{
    class NamePartParser : PartParser
    {
        internal NamePartParser(ElementParser parser) : base(parser)
        {
        }

        internal override PartParser Parse(string text, bool isLastLine)
        {
            Parser.ProcessParsedName(text);
            return new AfterNamePartParser(Parser);
        }
    }
}
