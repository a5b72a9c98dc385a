/*
 * Gathers the lines of one partition that follows the name. In a multi-partition element, a
 * separator hands the gathered lines to the element parser and starts the parser for the next
 * index.
 */
using System.Collections.Generic;

namespace ElleRen.FastEditor.ElementParsers {
	internal class OtherPartitionPartParser : PartParser {
		private int partitionIndex;
		public int PartitionIndex {
			get { return partitionIndex; }
			set { partitionIndex = value; }
		}

		List<string> partitionTexts = new List<string>();

		internal OtherPartitionPartParser(ElementParser parser, int index) : base(parser) {
			this.partitionIndex = index;
		}

		internal override PartParser Parse(string text, bool isLastLine) { 
			if (IsSeparator(text) && Parser.IsMultiPartition) {
				Parser.ProcessParsedOtherPartition(partitionIndex, partitionTexts);
				return new OtherPartitionPartParser(Parser, partitionIndex + 1);
			}
			else {
				partitionTexts.Add(text);

				// The last line flushes the partition, since no separator follows it.
				if (isLastLine)
					Parser.ProcessParsedOtherPartition(partitionIndex, partitionTexts);

				Counter++;
				return this;
			}
		}
	}
}
