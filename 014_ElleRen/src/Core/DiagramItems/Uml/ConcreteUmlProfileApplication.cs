/*
 * Draws a UML profile application as a dashed line with an open arrowhead at its target and no
 * built-in label text. DrawElement gets the style, paints the selection underneath, and draws the
 * dashed line with a pen that is disposed immediately. It then draws the two-stroke head from
 * EndPoint and ends with the relationship texts. No details specific to this relation are read
 * from XML.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.CommonElements;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    public class ConcreteUmlProfileApplication : ConcreteRelation<UmlProfileApplication>
    {
        protected ConcreteUmlProfileApplication() : base()
        {
        }

        public ConcreteUmlProfileApplication(UmlProfileApplication item) : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            //Gather our style for drawing
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);

            using (Pen standardPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                standardPen.DashStyle = DashStyle.Custom;
                // The dash pattern is scaled through FixDashPattern using the border width rather
                // than applied as the plain 5/4 values.
                standardPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });

                DrawRelationLine(drawer, param, standardPen);
            }

            Line endLine = GetEndLine();

            // Each wing is (int)(20 × CapSize) back from the end, turned -18 or 18; CapSize 2
            // gives 40-unit wings.
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), -18.0);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), 18.0);

            // The cap pen comes from the style and is not disposed here, unlike the dashed pen
            // above.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() {
                leftPoint,
                EndPoint, //This allows the line to connect at the exact right place when drawing vertical lines.
                rightPoint});

            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText()
        {
            // No fixed keyword text is supplied for this relation.
            return "";
        }

        /// <summary>
        /// Empty: nothing specific to this relation is read from the element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
