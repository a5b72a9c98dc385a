/*
 * Draws a package import relation as a dashed line that ends in an open arrowhead, with no label
 * of its own. DrawElement resolves the style first and paints the selection. It then draws the
 * dashed line with a short-lived pen, adds the arrowhead with the style's cap pen at EndPoint, and
 * draws the relationship texts last. No import-specific details are read from XML.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.CommonElements;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlPackageImport : ConcreteRelation<UmlPackageImport>
    {
        protected ConcreteUmlPackageImport() : base()
        {
        }

        public ConcreteUmlPackageImport(UmlPackageImport item) : base(item)
        {
        }

        /// <summary>
        /// Returns an empty string, so this relation adds no fixed keyword text of its own.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            //Gather our style for drawing
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);

            // This pen exists only for the line and is disposed right after it; the arrowhead uses
            // the style's RelationshipCapPen, which this method does not create or dispose.
            using (Pen standardPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                standardPen.DashStyle = DashStyle.Custom;
                // The 5-on, 4-off pattern goes through FixDashPattern with the border width
                // instead of being assigned raw.
                standardPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });

                DrawRelationLine(drawer, param, standardPen);
            }

            Line endLine = GetEndLine();

            // Both wing points lie 20 × CapSize back along the end line, turned by -18 and 18; the
            // length is truncated to an int, so CapSize 1.5 gives 30 and 1.26 gives 25.
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), -18.0);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), 18.0);

            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() {
                leftPoint,
                EndPoint, //This allows the line to connect at the exact right place when drawing vertical lines.
                rightPoint});

            DrawRelationshipTexts(drawer, param, "", true);
        }

        /// <summary>
        /// Empty: this override reads no import-specific data from the element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
