/*
 * Walks the elements in order and keeps a running position along the current line; when the next
 * element would run past the area's length the line wraps, moving the cross position on by the
 * thickest element of the finished line plus LineOffset. Direction picks which axis is the line
 * and whether positions are mirrored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Puts the nested elements one after another in the direction and starts a new line, LineOffset
    /// apart, where the area ends.
    /// </summary>
    public class FlowLayout : ContainerLayout, IDirectionalLayout
    {
        public FlowLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public FlowDirection Direction { get; set; } = FlowDirection.LeftToRight;

        /// <summary>The gap between elements in one line.</summary>
        public int Offset { get; set; } = 10;

        /// <summary>The gap between lines.</summary>
        public int LineOffset { get; set; } = 10;

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            bool vertical = Direction == FlowDirection.TopToBottom || Direction == FlowDirection.BottomToTop;
            bool reverse = Direction == FlowDirection.BottomToTop || Direction == FlowDirection.RightToLeft;
            float lineLength = vertical ? area.Height : area.Width;
            // position is the distance from the line's start to the next element, line is the
            // cross offset of the current line, and lineThickness is the largest cross size seen
            // in it.
            float position = 0, line = 0, lineThickness = 0;
            foreach (var element in elements)
            {
                SizeF size = element.Bounds.Size;
                float length = vertical ? size.Height : size.Width;
                float thickness = vertical ? size.Width : size.Height;
                // Wrapping only when position is above 0 means an element longer than the line
                // still gets a line to itself. Example: length 100, Offset 10, widths 40, 40, 40
                // put elements at 0 and 50, then 100 + 40 > 100 wraps the third.
                if (position > 0 && position + length > lineLength)
                {
                    line += lineThickness + LineOffset;
                    position = 0;
                    lineThickness = 0;
                }
                // Reversing mirrors the position inside the line only, so lines still advance from
                // the area's top or left edge.
                float start = reverse ? lineLength - position - length : position;
                element.Bounds = vertical
                    ? new RectangleF(new PointF(area.X + line, area.Y + start), size)
                    : new RectangleF(new PointF(area.X + start, area.Y + line), size);
                // The gap is added after every element, so it counts in the next wrap test.
                position += length + Offset;
                lineThickness = Math.Max(lineThickness, thickness);
            }
        }
    }
}
