using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Puts the nested elements one after another in one direction, Offset apart.
    /// </summary>
    public class StackLayout : ContainerLayout, IDirectionalLayout
    {
        public StackLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public FlowDirection Direction { get; set; } = FlowDirection.TopToBottom;

        public int Offset { get; set; } = 10;

        /// <summary>The elements take the area's full width (or height, when stacked sideways).</summary>
        public bool AdjustElementSizes { get; set; }

        /// <summary>The elements are shrunk or grown along the stack so that all of them fill the area.</summary>
        public bool FitAllElements { get; set; }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            bool vertical = Direction == FlowDirection.TopToBottom || Direction == FlowDirection.BottomToTop;
            bool reverse = Direction == FlowDirection.BottomToTop || Direction == FlowDirection.RightToLeft;
            float available = (vertical ? area.Height : area.Width) - Offset * (elements.Count - 1);
            float total = elements.Sum(x => vertical ? x.Bounds.Height : x.Bounds.Width);
            float scale = FitAllElements && total > 0 ? Math.Max(0, available) / total : 1;

            float position = 0;
            foreach (var element in elements)
            {
                RectangleF bounds = element.Bounds;
                float length = (vertical ? bounds.Height : bounds.Width) * scale;
                float across = vertical ? (AdjustElementSizes ? area.Width : bounds.Width) : (AdjustElementSizes ? area.Height : bounds.Height);
                float start = reverse ? (vertical ? area.Height : area.Width) - position - length : position;
                element.Bounds = vertical
                    ? new RectangleF(area.X, area.Y + start, across, length)
                    : new RectangleF(area.X + start, area.Y, length, across);
                position += length + Offset;
            }
        }
    }
}
