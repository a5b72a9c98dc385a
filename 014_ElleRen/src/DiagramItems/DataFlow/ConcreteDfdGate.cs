using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.DataFlow
{
    /// <summary>
    /// Data-flow gate drawn as a plain rectangle; it saves and loads no details of its own.
    /// </summary>
    [Serializable]
    public class ConcreteDfdGate : ConcreteEntity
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

        protected override void SaveDetails(XmlTextWriter xw)
        {

        }
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection and hover outlines are drawn first so the shape paints over them.
            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
            }
           
            drawer.DrawRectangleShadow(this, this.Style, this.bounds);
            drawer.DrawRectangleBackground(this.Style, this.bounds);
            drawer.DrawRectangleBorder(this.Style, this.bounds);
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}
