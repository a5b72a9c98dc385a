using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Searching
{
    /// <summary>
    /// A part of a diagram element (its name, an attribute, an operation, its documentation ...)
    /// whose text matched a search, with the matched ranges of that text.
    /// </summary>
    public class FoundPart
    {
        public IConcreteDiagramElement ParentDiagramElement { get; }

        public PartType Type { get; }

        /// <summary>
        /// The field, documentation or other object that holds the text; the element itself for
        /// its name.
        /// </summary>
        public object PartObject { get; }

        /// <summary>
        /// The text that was searched.
        /// </summary>
        public string Text { get; }

        public List<FoundRange> Ranges { get; }

        public FoundPart(IConcreteDiagramElement parentDiagramElement, PartType type, object partObject, string text, List<FoundRange> ranges)
        {
            ParentDiagramElement = parentDiagramElement;
            Type = type;
            PartObject = partObject;
            Text = text;
            Ranges = ranges ?? new List<FoundRange>();
        }

        public override string ToString()
        {
            return Type.ToString();
        }
    }

    /// <summary>
    /// A match in a text: from Start, Length characters.
    /// </summary>
    public class FoundRange
    {
        public int Start { get; }

        public int Length { get; }

        public int End => Start + Length;

        public FoundRange(int start, int length)
        {
            Start = start;
            Length = length;
        }
    }
}
