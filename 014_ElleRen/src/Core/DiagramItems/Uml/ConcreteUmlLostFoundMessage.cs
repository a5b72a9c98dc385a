using System;
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A lost message: it leaves a message end and ends in a filled dot, with no end of its own.
    /// </summary>
    [Serializable]
    public class ConcreteUmlLostMessage : ConcreteUmlSequenceAction
    {
        public override string TypeName => "lost-message";

        protected ConcreteUmlLostMessage() { }

        public ConcreteUmlLostMessage(UmlLostMessage message, RectangleF bounds) : base(message, bounds) { }

        public override bool CanBeSetToItem(IConcreteDiagramElement element) => false;

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawElement(drawer, param);
            ConcreteUmlFoundMessage.DrawDot(drawer, Style, EndPoint);
        }
    }

    /// <summary>
    /// A found message: it comes from a filled dot, with no start end of its own, to a message end.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFoundMessage : ConcreteUmlSequenceAction
    {
        public override string TypeName => "found-message";

        protected ConcreteUmlFoundMessage() { }

        public ConcreteUmlFoundMessage(UmlFoundMessage message, RectangleF bounds) : base(message, bounds) { }

        public override bool CanBeSetFromItem(IConcreteDiagramElement element) => false;

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawElement(drawer, param);
            DrawDot(drawer, Style, StartPoint);
        }

        /// <summary>The dot, 10 across, that stands for the missing end.</summary>
        internal static void DrawDot(DiagramDrawer drawer, ItemStyle style, PointF center)
        {
            using (Brush brush = new SolidBrush(style.Border.BorderColor))
            {
                drawer.FillEllipse(brush, new RectangleF(center.X - 5, center.Y - 5, 10, 10));
            }
        }
    }
}
