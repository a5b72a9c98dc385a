/*
 * Treats every line alike. Each line is passed as a one-item list to partition 0 of the element
 * parser and counted, and this parser stays active.
 */
using System.Collections.Generic;

namespace ElleRen.FastEditor.ElementParsers;

class UniformPartParser : PartParser
{
    internal UniformPartParser(ElementParser parser)
        : base(parser)
    { }

    internal override PartParser? Parse(string text, bool isLastLine)
    {
        Parser.ProcessParsedOtherPartition(0, new List<string>() { text});
        Counter++;

        return this;
    }
}
