/*
 * Draws an IDEF3 connecting node as a small filled dot with no outline or text, coloured with the
 * border pen colour of its resolved style, and sized 10 by 10 when a default size is asked for. It
 * saves and loads nothing beyond what its base entity handles.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// An IDEF3 connecting node: the dot where connecting lines meet, without a name.
    /// </summary>
    [Serializable]
    public class ConcreteIdef3ConnectingNode : ConcreteEntity<Idef3ConnectingNode>
    {
        protected ConcreteIdef3ConnectingNode()
        {
        }

        public ConcreteIdef3ConnectingNode(Idef3ConnectingNode item)
            : base(item)
        {
        }

        public ConcreteIdef3ConnectingNode(Idef3ConnectingNode item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Used when no bounds are given; the node is placed at the origin with a 10 by 10
            // size.
            return new RectangleF(0, 0, 10, 10);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Resolves the node's Style through the drawing parameters, so the dot follows the
            // style's current border colour.
            var style = param.GetStyle(Style);
            // The brush takes the border pen's colour, and the using declaration disposes it when
            // the method returns.
            using var brush = new SolidBrush(style.Border.BorderPen.Color);
            drawer.FillEllipse(brush, Bounds);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// Empty, matching SaveDetails, since the node has no fields of its own.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
