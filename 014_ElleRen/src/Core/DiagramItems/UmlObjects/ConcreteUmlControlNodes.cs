using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// A control node of type T drawn as a filled disc (an initial node, a junction), kept square
    /// so that it stays round.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUmlDiscNode<T> : ConcreteEntity<T> where T : ModelElement
    {
        protected ConcreteUmlDiscNode()
        {
        }

        protected ConcreteUmlDiscNode(T item, RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 20, 20);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            drawer.DrawEllipseShadow(style, Bounds);
            using (var brush = new SolidBrush(style.Border.BorderColor))
                drawer.FillEllipse(brush, Bounds);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            return StandardGraphicsPaths.GetEllipsePath(Bounds);
        }

        /// <summary>
        /// The longer side shrinks to the shorter one, the top-left corner staying where it is.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            float side = Math.Min(Bounds.Width, Bounds.Height);
            SetBoundsWithoutRecalculation(new RectangleF(Bounds.Location, new SizeF(side, side)), true);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }

    /// <summary>
    /// The initial node of an activity: where the flow starts.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInitialNode : ConcreteUmlDiscNode<UmlInitialNode>
    {
        protected ConcreteUmlInitialNode()
        {
        }

        public ConcreteUmlInitialNode(UmlInitialNode item, RectangleF bounds) : base(item, bounds)
        {
        }
    }

    /// <summary>
    /// A junction of a state machine: transitions meet and part there.
    /// </summary>
    [Serializable]
    public class ConcreteUmlJunction : ConcreteUmlDiscNode<UmlJunction>
    {
        protected ConcreteUmlJunction()
        {
        }

        public ConcreteUmlJunction(UmlJunction item, RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 14, 14);
        }
    }

    /// <summary>
    /// A merge node of an activity: a hollow diamond where alternative flows come together.
    /// </summary>
    [Serializable]
    public class ConcreteUmlMerge : ConcreteEntity<UmlMerge>
    {
        protected ConcreteUmlMerge()
        {
        }

        public ConcreteUmlMerge(UmlMerge item, RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 30, 30);
        }

        private PointF[] GetDiamond()
        {
            RectangleF b = Bounds;
            float midX = b.X + b.Width / 2, midY = b.Y + b.Height / 2;
            return new[] { new PointF(midX, b.Top), new PointF(b.Right, midY), new PointF(midX, b.Bottom), new PointF(b.Left, midY), new PointF(midX, b.Top) };
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            PointF[] diamond = GetDiamond();
            drawer.DrawPolygonShadow(style, diamond, Bounds);
            drawer.DrawPolygonBackground(style, diamond, Bounds);
            drawer.DrawPolygonBorder(style, diamond, Bounds);
            DrawName(drawer, param);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();
            path.AddPolygon(GetDiamond());
            return path;
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
