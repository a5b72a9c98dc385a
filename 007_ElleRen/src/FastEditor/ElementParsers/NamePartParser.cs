/*
 * Handles the element's first text line: a line that is not a separator becomes the element's
 * name, and parsing then moves on to tagged values.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Concrete;
using GarreTix.Common.Commands;

namespace ElleRen.FastEditor.ElementParsers {
	internal class NamePartParser : PartParser {
		internal NamePartParser(ElementParser parser) : base(parser) {
		}

		internal override PartParser Parse(string text, bool isLastLine) {
			if (!IsSeparator(text)) {
				Parser.ProcessParsedName(text);
				return new TaggedValuePartParser(Parser);
			} else {
				// A separator here means there is no name line, so the same line goes straight to
				// the tagged-value parser.
				var nextPart = new TaggedValuePartParser(Parser);
				return nextPart.Parse(text, isLastLine);
			}
		}
	}
}
