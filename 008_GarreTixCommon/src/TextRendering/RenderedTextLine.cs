/*
 * Holds one laid-out line of text: its pixel bounds, the rendered parts it contains, the page it
 * sits on and the paragraph data used for alignment. The character range the line covers is read
 * from its first and last parts, so the parts list is expected to be in text order. Offset moves
 * the line and all its parts together, so bounds and part positions stay consistent. ToString
 * joins the parts' text, which gives the line's visible content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace GarreTix.Common.TextRendering
{
    // =========================================================================
    // RenderedTextLine
    // =========================================================================

    public class RenderedTextLine
    {
        /// <summary>
        /// Ordered left to right in text order. FromIndex, ToIndex and the other index helpers read
        /// the first and last entries.
        /// </summary>
        private List<RenderedPart> renderedParts = new List<RenderedPart>();
        private bool wasChanged = false;
        private bool hasDynamicParts = false;
        private int index = 0;
        private RectangleF boundsPx;
        private RenderedPage parentPage;
        private float startContextX;
        private float startContextY;

        public bool WasChanged { get => wasChanged; set => wasChanged = value; }

        public bool HasDynamicParts { get => hasDynamicParts; set => hasDynamicParts = value; }

        public int Index { get => index; set => index = value; }

        public RectangleF BoundsPx { get => boundsPx; set => boundsPx = value; }
        /// <summary>
        /// X and Y write straight into the boundsPx struct field. This compiles and takes effect
        /// only because boundsPx is a field, not a property returning a copy.
        /// </summary>
        public float X { get => boundsPx.X; set => boundsPx.X = value; }
        public float Y { get => boundsPx.Y; set => boundsPx.Y = value; }
        public float Height => boundsPx.Height;

        public List<RenderedPart> RenderedParts
        {
            get => renderedParts;
            set => renderedParts = value;
        }

        public RenderedPage ParentPage { get => parentPage; set => parentPage = value; }

        public float StartContextX { get => startContextX; set => startContextX = value; }
        public float StartContextY { get => startContextY; set => startContextY = value; }

        /// <summary>
        /// Start of the line's text range, taken from the first rendered part. Gives 0 when there
        /// are no parts, the same value a real line starting at 0 would give.
        /// </summary>
        public int FromIndex
        {
            get
            {
                if (renderedParts == null || renderedParts.Count == 0)
                {
                    return 0;
                }
                return renderedParts.First().FromIndex;
            }
        }

        /// <summary>
        /// End of the line's text range, taken from the last rendered part. Gives 0 for a null or
        /// empty parts list.
        /// </summary>
        public int ToIndex
        {
            get
            {
                if (renderedParts == null || renderedParts.Count == 0)
                {
                    return 0;
                }
                return renderedParts.Last().ToIndex;
            }
        }

        #region Methods

        /// <summary>
        /// Reads the underlying TextPart of the last part, not the RenderedPart indexes. If a
        /// line's only part is a line break, the result is that break's FromIndex, so the position
        /// lands before the break. In every other case, including a trailing break after other
        /// parts, the result is the last TextPart's ToIndex.
        /// </summary>
        public int GetLastNonBreakIndex()
        {
            if (renderedParts.Count == 0)
            {
                return 0;
            }
            TextPart part = renderedParts.Last().TextPart;
            if (part.Type == TextPartType.LineBreak)
            {
                if (renderedParts.Count == 1)
                {
                    return part.FromIndex;
                }
                return part.ToIndex;
            }
            return part.ToIndex;
        }

        /// <summary>
        /// Shifts the line bounds and each part by the same amount so that hit testing and drawing
        /// stay aligned.
        /// </summary>
        public void Offset(float offsetX, float offsetY)
        {
            boundsPx.Offset(offsetX, offsetY);
            foreach (RenderedPart part in renderedParts)
            {
                part.Offset(offsetX, offsetY);
            }
        }

        public bool IsParagraphFirstLine { get; set; }

        public bool IsParagraphLastLine { get; set; }

        public ParagraphDefinition Paragraph { get; set; }

        public float LineHeight { get; set; }

        public float LineBaseline { get; set; }

        public float LineWidth { get; set; }
        public float WordOffset { get; set; }
        public float AlignmentXOffset { get; set; }

        /// <summary>
        /// Counts as empty when no part carries text, so a line with zero parts or only text-less
        /// parts gives true.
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
        /// Gives -1 when there are no parts. When the first part is flagged StartLine, the result
        /// is one past that part's TextPart.FromIndex. For example, FromIndex 40 gives 41.
        /// </summary>
        internal int GetStartPartIndex()
        {
            if (renderedParts == null || renderedParts.Count == 0)
            {
                return -1;
            }
            var firstPart = renderedParts.First();
            if (firstPart.StartLine)
            {
                return firstPart.TextPart.FromIndex + 1;
            }
            return firstPart.TextPart.FromIndex;
        }

        public RenderedPart LastPart => RenderedParts.LastOrDefault();

        /// <summary>
        /// Expects at least one part. A leading StartLine part is skipped only when a second part
        /// exists to take its place. Otherwise the first part's FromIndex is used.
        /// </summary>
        public int GetFirstNonControlIndex()
        {
            if (renderedParts.First().StartLine && renderedParts.Count > 1)
            {
                return renderedParts[1].FromIndex;
            }
            return renderedParts.First().FromIndex;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (RenderedPart part in renderedParts)
            {
                builder.Append(part.Text);
            }
            return builder.ToString();
        }

        #endregion Methods
    }
}
