/*
 * Draws a UML dependency in layers: the selection highlight, then the relation line with a custom
 * dash, then two short strokes from the end point that form an open arrowhead, then the
 * relationship texts with an empty extra label. Reading details from XML does nothing, so this
 * item adds no stored state to its base.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Drawing;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlDependency : ConcreteRelation<UmlDependency>
    {
        protected ConcreteUmlDependency() { } //for deserialization

        public ConcreteUmlDependency(UmlDependency item) : base(item) { }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            using (Pen linePen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // GDI+ scales a custom dash pattern by the pen width, so this draws 5 widths and
                // then leaves a gap of 4 widths.
                linePen.DashPattern = new float[] { 5, 4 };

                DrawRelationLine(drawer, param, linePen);
            }

            //draw arrow
            var line = new Line(AllPoints.Last(), AllPoints[AllPoints.Count - 2]);
            // The reference line runs from the last point back to the one before it, so AllPoints
            // needs at least two entries; the two calls differ only in the sign of the angle.
            var p1 = DrawingUtils.MoveAndRotatePoint(line, 20, -25);
            var p2 = DrawingUtils.MoveAndRotatePoint(line, 20, +25);

            drawer.DrawLine(Style.BorderPen, EndPoint, p1);
            drawer.DrawLine(Style.BorderPen, EndPoint, p2);

            DrawRelationshipTexts(drawer, param, "");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
