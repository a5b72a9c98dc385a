using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Spreads the centres of the nested elements evenly along the middle line of the area, in the
    /// layout's direction (left to right unless set otherwise); the elements keep their sizes.
    /// </summary>
    public class LinearLayout : ContainerLayout, IDirectionalLayout
    {
        public LinearLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public FlowDirection Direction { get; set; } = FlowDirection.LeftToRight;

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            bool vertical = Direction == FlowDirection.TopToBottom || Direction == FlowDirection.BottomToTop;
            bool reverse = Direction == FlowDirection.BottomToTop || Direction == FlowDirection.RightToLeft;
            for (int i = 0; i < elements.Count; i++)
            {
                float step = ((reverse ? elements.Count - 1 - i : i) + 0.5f) / elements.Count;
                SizeF size = elements[i].Bounds.Size;
                PointF center = vertical
                    ? new PointF(area.X + area.Width / 2, area.Y + area.Height * step)
                    : new PointF(area.X + area.Width * step, area.Y + area.Height / 2);
                elements[i].Bounds = new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
            }
        }
    }
}
