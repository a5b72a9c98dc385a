using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser
{
    /// <summary>
    /// A piece of source text that a unit of the language definition recognised, with the pieces
    /// found inside it. Start counts from the start of the block that holds the piece.
    /// </summary>
    public class ParsedPart
    {
        public UnitType Type { get; }

        public int Start { get; }

        public string Text { get; }

        /// <summary>
        /// A block whose content the block definition of its type parses.
        /// </summary>
        public bool IsBlock { get; }

        /// <summary>
        /// The text inside a block's brackets; the whole text for other parts.
        /// </summary>
        public string Content { get; set; }

        public List<ParsedPart> SubParts { get; }

        public ParsedPart(UnitType type, string text, int start, int length, bool isBlock, List<ParsedPart> subParts)
        {
            Type = type;
            Start = start;
            Text = text.Substring(start, length);
            Content = Text;
            IsBlock = isBlock;
            SubParts = subParts;
        }

        /// <summary>
        /// The first part of the type inside this one, the nearest level first; null when there is
        /// none.
        /// </summary>
        /// <summary>How many parts, this one and all beneath it, the language recognised (every type but _Irrelevant).</summary>
        public int GetRelevantPartsCount()
        {
            return (Type != UnitType._Irrelevant ? 1 : 0) + SubParts.Sum(x => x.GetRelevantPartsCount());
        }

        public ParsedPart GetSubPart(UnitType type)
        {
            var level = SubParts;
            while (level.Count > 0)
            {
                ParsedPart found = level.FirstOrDefault(x => x.Type == type);
                if (found != null)
                    return found;
                level = level.SelectMany(x => x.SubParts).ToList();
            }
            return null;
        }

        /// <summary>
        /// The parts inside the first part of the type (a body's members, say).
        /// </summary>
        public List<ParsedPart> GetSubParts(UnitType type)
        {
            return GetSubPart(type)?.SubParts ?? new List<ParsedPart>();
        }

        /// <summary>
        /// The text of the first part of the type; empty when there is none.
        /// </summary>
        public string GetSubText(UnitType type)
        {
            return GetSubPart(type)?.Text ?? "";
        }

        public override string ToString()
        {
            return Type + ": " + Text;
        }
    }
}
