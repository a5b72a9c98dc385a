/*
 * Treats every line alike: each is reported by itself as partition 0 without separator handling,
 * and the same parser stays in place for the next line.
 */
using System.Collections.Generic;

namespace ElleRen.FastEditor.ElementParsers
{
    class UniformPartParser : PartParser
    {
        internal UniformPartParser(ElementParser parser) : base(parser)
        {
        }

        internal override PartParser Parse(string text, bool isLastLine)
        {
            Parser.ProcessParsedOtherPartition(0, new List<string>() { text });
            Counter++;
            return this;
        }
    }
}
