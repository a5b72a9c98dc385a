/*
 * Collects the lines of one partition until a separator line. It then reports them, with the
 * partition's index, to the element parser and continues with a fresh parser for the next index.
 * On the last line it reports whatever it holds.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.FastEditor.ElementParsers
{
    class OtherPartitionPartParser : PartParser
    {

        private List<string> partitionTexts = new List<string>();

        private int partitionIndex;
        public int PartitionIndex { get { return partitionIndex; } set { partitionIndex = value; } }

        internal OtherPartitionPartParser(ElementParser parser, int index) : base(parser)
        {
            partitionIndex = index;
        }

        internal override PartParser Parse(string text, bool isLastLine)
        {            
            if (IsSeparator(text))
            {
                // A separator reports the partition even when it has no lines, so two separators
                // in a row give that partition an empty list.
                Parser.ProcessParsedOtherPartition(partitionIndex, partitionTexts);
                return new OtherPartitionPartParser(Parser, partitionIndex + 1);
            }

            partitionTexts.Add(text);

            if (isLastLine)
            {
                // Parse receives no separate end-of-text call, so without this flush the final
                // partition would never reach the hook.
                Parser.ProcessParsedOtherPartition(partitionIndex, partitionTexts);
            }

            Counter++;
            return this;
        }
    }
}
