/*
 * Groups consecutive text parts into one word.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarreTix.Common.TextRendering
{
    public class Word
    {
        private List<TextPart> parts = new List<TextPart>();
        public List<TextPart> Parts
        {
          get { return parts; }
          set { parts = value; }
        }

        /// <summary>
        /// End index after the last part, e.g. FromIndex 5 with text "abc" gives 8; an empty word
        /// gives -1.
        /// </summary>
        public int LastIndex
        {
          get
          {
            var part = parts.LastOrDefault();
            if (part == null)
            {
              return -1;
            }

            return part.FromIndex + part.Text.Length;
          }
        }

        public Word()
        {
        }

        public Word(TextPart part)
        {
            parts.Add(part);
        }

        /// <summary>
        /// Copies the elements into the word's own list, while the Parts setter replaces the list
        /// itself.
        /// </summary>
        public Word(List<TextPart> parts)
        {
            this.parts.AddRange(parts);
        }
    }
}
