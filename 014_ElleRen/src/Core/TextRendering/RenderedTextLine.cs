/*
 * Represents one laid-out line on a rendered page: its rendered parts in order, its bounds, its
 * paragraph and layout metrics such as height, descent, width and alignment offset. The character
 * range it covers starts at the first part's FromIndex and ends at the last part's ToIndex, so the
 * parts list has to stay in text order. Offset moves the line and every part together so their
 * positions stay consistent, while the remaining members are plain stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.Core.Utils;
using ElleRen.Core.Drawing;
using ElleRen.Core.Extenting;

namespace ElleRen.Core.TextRendering
{
    public class RenderedTextLine
    {
        private bool wasChanged;
        private bool hasDynamicParts;
        private int index;
        private RectangleF bounds;
        private List<RenderedPart> renderedParts = new List<RenderedPart>();
        private RenderedPage parentPage;
        private float startContextX;
        private float startContextY;

        public bool WasChanged
        {
            get { return wasChanged; }
            set { wasChanged = value; }
        }

        public bool HasDynamicParts
        {
            get { return hasDynamicParts; }
            set { hasDynamicParts = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Writes go straight into the bounds field. This works because bounds is a field; changing
        /// a member of a struct returned by a property would not be allowed.
        /// </summary>
        public float X
        {
            get { return bounds.X; }
            set { bounds.X = value; }
        }

        public float Y
        {
            get { return bounds.Y; }
            set { bounds.Y = value; }
        }

        public float Height
        {
            get { return this.bounds.Height; }
        }

        public List<RenderedPart> RenderedParts
        {
            get { return renderedParts; }
            set { renderedParts = value; }
        }

        public RenderedPage ParentPage
        {
            get { return parentPage; }
            set { parentPage = value; }
        }

        public float StartContextX
        {
            get { return startContextX; }
            set { startContextX = value; }
        }

        public float StartContextY
        {
            get { return startContextY; }
            set { startContextY = value; }
        }


        /// <summary>
        /// Returns 0 for a null or empty parts list, so this value alone cannot tell an empty line
        /// from one starting at index 0.
        /// </summary>
        public int FromIndex
        {
            get
            {
                if (renderedParts == null || renderedParts.Count == 0) return 0;

                return renderedParts.First().FromIndex;
            }
        }

        public int ToIndex
        {
            get
            {
                if (renderedParts == null || renderedParts.Count == 0) return 0;

                return renderedParts.Last().ToIndex;
            }
        }

        /// <summary>
        /// Looks only at the last part's TextPart. A line holding nothing but one line break
        /// returns that break's start, for example 10 for a break spanning 10 to 12. In every other
        /// case, including a break after other parts, the end of the last TextPart is returned. An
        /// empty line gives 0.
        /// </summary>
        public int GetLastNonBreakIndex()
        {
            if (renderedParts.Count == 0) return 0;

            TextPart last = renderedParts.Last().TextPart;

            if (last.Type == TextPartType.LineBreak)
            {
                if (renderedParts.Count == 1) return last.FromIndex;
                else return last.ToIndex;
            }
            else
            {
                return last.ToIndex;
            }
        }
        

        /// <summary>
        /// Shifts the line bounds and each rendered part by the same amounts, so the parts keep
        /// their place relative to the line.
        /// </summary>
        public void Offset(float offsetX, float offsetY)
        {
            bounds.Offset(offsetX, offsetY);

            foreach (RenderedPart part in renderedParts)
            {
                part.Offset(offsetX, offsetY);
            }
        }

        public bool IsParagraphFirstLine
        {
            get;
            set;
        }

        public bool IsParagraphLastLine
        {
            get;
            set;
        }

        public ParagraphDefinition Paragraph
        {
            get;
            set;
        }

        public float LineHeight
        {
            get;
            set;
        }

        public float LineDescent
        {
            get;
            set;
        }

        public float LineWidth
        {
            get;
            set;
        }

        public float WordOffset
        {
            get;
            set;
        }

        public float AlignmentXOffset
        {
            get;
            set;
        }

        /// <summary>
        /// True when there are no parts or every part's TextPart text is null or empty; a part
        /// holding only spaces counts as content.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (RenderedPart part in renderedParts)
            {
                if (!string.IsNullOrEmpty(part.TextPart.Text))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For base index of rendered TextPart, which is inside same paragraph as previous rendered TextPart
        /// </summary>
        /// <returns>base index or -1</returns>
        internal int GetStartPartIndex()
        {
            // -1 signals a null or empty parts list.
            if (renderedParts == null || renderedParts.Count == 0) return -1;

            RenderedPart first = renderedParts.First();
            
            // When the first part starts the line, its first character is skipped: a TextPart
            // starting at 40 yields 41, otherwise 40.
            if (first.StartLine) return first.TextPart.FromIndex + 1;

            return first.TextPart.FromIndex;
        }

        /// <summary>
        /// Gets the last <see cref="RenderedPart"/> in this line
        /// </summary>
        public RenderedPart LastPart
        {
            get
            {
                return RenderedParts.LastOrDefault();
            }
        }

        /// <summary>
        /// Returns the start index of the first rendered part,
        /// skipping a part that starts the line
        /// </summary>
        public int GetFirstNonControlIndex() {
            // Requires at least one part, because First throws on an empty list. When the first
            // part starts the line and another follows, the second part's start is used; a lone
            // line-starting part falls back to its own start.
            RenderedPart first = renderedParts.First();
            if (first.StartLine && renderedParts.Count > 1)
            {
                return renderedParts[1].FromIndex;
            }
            else {
                return first.FromIndex;
            }
        }

        /// <summary>
        /// Concatenates the text of the parts in list order, with no separators.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (RenderedPart part in renderedParts)
            {
                sb.Append(part.Text.ToString());
            }

            return sb.ToString();
        }
    }
}
