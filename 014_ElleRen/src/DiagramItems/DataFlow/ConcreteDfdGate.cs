/*
 * Draws a data flow gate as a plain rectangle, with selection and hover outlines when asked; its
 * save and load overrides write and read nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.DataFlow
{
    [Serializable]
    public class ConcreteDfdGate : ConcreteEntity<DfdGate>
    {
        protected ConcreteDfdGate()
        {
        }
        public ConcreteDfdGate(DfdGate item)
            : base(item)
        {
        }
        public ConcreteDfdGate(DfdGate item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override void SaveDetails(SimXmlWriter xw)
        {

        }
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The outlines are drawn first, at the rounded bounds, so the shadow, background and
            // border painted after them sit on top.
            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
            }
           
            // Shadow, then background, then border, so each layer covers the one before it.
            drawer.DrawRectangleShadow(this.Style, this.bounds);
            drawer.DrawRectangleBackground(this.Style, this.bounds);
            drawer.DrawRectangleBorder(this.Style, this.bounds);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
