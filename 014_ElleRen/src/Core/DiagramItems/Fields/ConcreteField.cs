using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// A field as one diagram element draws it: the field, the element, where the field stands
    /// (with its margin) and where its text goes (inside its padding), and whether it can be
    /// selected and moved there. The element lays it out; selection, hovering and dragging use it.
    /// </summary>
    public class ConcreteField
    {
        public ConcreteField(IConcreteDiagramElement owner, IElementField field)
        {
            Owner = owner;
            Field = field;
        }

        public IConcreteDiagramElement Owner { get; }

        public IElementField Field { get; }

        public RectangleF Bounds { get; set; }

        public RectangleF TextBounds { get; set; }

        /// <summary>The field's outline where it is no rectangle (a slice of a pie chart), else null.</summary>
        public GraphicsPath ExactOutline { get; set; }

        public bool IsSelectable { get; set; }

        public bool IsMoveable { get; set; }

        /// <summary>True when the point lies on the field: in its outline when it has one, else in its bounds.</summary>
        public bool Contains(PointF point)
        {
            return ExactOutline != null ? ExactOutline.IsVisible(point) : Bounds.Contains(point);
        }

        public override string ToString()
        {
            return Field?.ToString();
        }
    }
}
