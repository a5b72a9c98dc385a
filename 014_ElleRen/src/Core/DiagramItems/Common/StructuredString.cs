using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Core.DiagramItems.Common
{
    /// <summary>
    /// The text of a field built from parts, each part knowing what it shows (name, type,
    /// default value ...), so that an editor can select one part and a search can tell which
    /// part it found. Parts without a kind are separators such as " : " or " = ".
    /// </summary>
    public class StructuredString
    {
        private readonly List<StructuredStringPart> parts = new List<StructuredStringPart>();

        public IReadOnlyList<StructuredStringPart> Parts => parts;

        public int Length => parts.Sum(x => x.Text.Length);

        public StructuredString Append(string text)
        {
            return Append(text, null);
        }

        /// <summary>Adds a part; null text adds an empty part, so the part's kind is still there to edit.</summary>
        public StructuredString Append(string text, FieldPartType partType)
        {
            return Append(text, (object)partType);
        }

        private StructuredString Append(string text, object tag)
        {
            parts.Add(new StructuredStringPart(text ?? "", Length, tag));
            return this;
        }

        /// <summary>Drops the last part, such as a separator written after the last item of a list.</summary>
        public void RemoveLast()
        {
            if (parts.Count > 0) parts.RemoveAt(parts.Count - 1);
        }

        /// <summary>The first part of the given kind, or null.</summary>
        public StructuredStringPart GetPart(FieldPartType partType)
        {
            return parts.FirstOrDefault(x => x.Tag is FieldPartType type && type == partType);
        }

        /// <summary>The part that holds the character at the given index, or null.</summary>
        public StructuredStringPart GetPartAt(int index)
        {
            return parts.FirstOrDefault(x => index >= x.StartIndex && index < x.StartIndex + x.Text.Length);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (StructuredStringPart part in parts) sb.Append(part.Text);
            return sb.ToString();
        }

        public static implicit operator string(StructuredString value)
        {
            return value?.ToString();
        }
    }

    /// <summary>A part of a <see cref="StructuredString"/>: its text, where it starts and its kind.</summary>
    public class StructuredStringPart
    {
        public StructuredStringPart(string text, int startIndex, object tag)
        {
            Text = text;
            StartIndex = startIndex;
            Tag = tag;
        }

        public string Text { get; }

        public int StartIndex { get; }

        /// <summary>The part's <see cref="FieldPartType"/>, or null for a separator.</summary>
        public object Tag { get; }
    }
}
