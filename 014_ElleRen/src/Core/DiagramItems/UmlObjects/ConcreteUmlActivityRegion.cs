/*
 * Draws an activity region as a dashed outline with its name in a strip along the top. When the
 * region sits inside a container, only its bottom edge is drawn, as a dashed divider; otherwise
 * the whole rectangle is dashed. Unlike the neighbouring element types, DrawElement does no layout
 * check before drawing.
 */
using System;
using System.Drawing;
using System.Dynamic;
using ElleRen.Core.Achilles;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Lines;
using ElleRen.Core.DiagramItems.Lines.Terminations;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivityRegion : ConcreteNestedRegion<UmlActivityRegion>
    {
        #region Constructors
        protected ConcreteUmlActivityRegion() { }

        public ConcreteUmlActivityRegion(UmlActivityRegion item) : base(item) { }

        public ConcreteUmlActivityRegion(UmlActivityRegion item, RectangleF bounds) : base(item, bounds) { }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Bounds);
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Bounds);

            // The dash pen is black and 1 wide with a pattern of 4 on and 4 off, so it does not
            // follow the element's border style.
            Pen p = new Pen(Color.Black, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            p.DashPattern = new float[] {4.0F, 4.0F};

            // A non-null Container chooses the single bottom divider line; otherwise the full
            // dashed rectangle is drawn.
            if (Container != null)
                drawer.DrawLine(p, bounds.X, bounds.Bottom, bounds.Right, bounds.Bottom);
            else
                drawer.DrawRectangle(p, bounds);

            // The name strip is twice the font height at the device's vertical DPI, which leaves
            // room for two lines of text.
            drawer.DrawString(Name, Style.TextStyle, new RectangleF(bounds.X, bounds.Y, bounds.Width, Style.TextStyle.Font.GetHeight(drawer.Graphics.DpiY) * 2));
        }
        #endregion

        #region XML related
        protected override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements abstract methods
        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
