/*
 * Draws a UML activity region as a dashed frame with its name in a strip along the top edge. The
 * shape depends on whether the region has a container. A region with no container gets a full
 * dashed rectangle, while a nested region draws only its bottom edge, marking the boundary with
 * the next region. It stores no element-specific XML details.
 */
using System;
using System.Drawing;
using System.Xml.Linq;

using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using GarreTix.Common.Drawing;

// ReSharper disable once CheckNamespace
namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlActivityRegion : ConcreteNestedRegion<UmlActivityRegion>
    {
        protected ConcreteUmlActivityRegion()
        {
        }

        public ConcreteUmlActivityRegion(UmlActivityRegion item)
            : base(item)
        {
        }

        public ConcreteUmlActivityRegion(UmlActivityRegion item, System.Drawing.RectangleF bounds)
            : base(item, bounds)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var r = Bounds;
            // The pen is created per draw and disposed by the using block, so border colour and
            // width always come from the current style.
            using (var borderPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // The base pattern is 4 on and 4 off, passed through DrawingUtils.FixDashPattern
                // with the border width.
                borderPen.DashPattern =
                    DrawingUtils.FixDashPattern(style.Border.BorderWidth, 
                        DrawingUtils.FixDashPattern(style.Border.BorderWidth, new System.Single[] {
                            4 ,
                            4 }));
                // A top-level region is framed on all sides. A nested one draws only a bottom
                // separator line, because its container's frame already bounds the other sides.
                if (Container == null)
                {
                    drawer.DrawRectangle(borderPen, r);
                }
                else
                {
                    drawer.DrawLine(borderPen, r.X, r.Bottom, r.Right, r.Bottom);
                }

                // The name box is the region's full width and two lines of the text font tall at
                // the drawer's vertical DPI, so a name can wrap onto a second line.
                drawer.DrawString(Name, style.TextStyle, new RectangleF(r.X, r.Y, r.Width, style.TextStyle.Font.GetHeight(drawer.Graphics.DpiY) * 2));
            }
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
