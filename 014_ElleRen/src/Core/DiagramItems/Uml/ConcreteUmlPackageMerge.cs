/*
 * Draws a package merge relation in the same style as other dashed UML dependencies: a dashed line
 * with an open two-stroke arrowhead at the target and no label. Inside DrawElement the order runs
 * selection first, so the line and head paint over it. It runs line second, with a pen disposed
 * straight after, and arrowhead third, so the head sits over the line end. XML loading adds
 * nothing for this type.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml
{
    public class ConcreteUmlPackageMerge : ConcreteRelation<UmlPackageMerge>
    {
        protected ConcreteUmlPackageMerge() : base()
        {
        }

        public ConcreteUmlPackageMerge(UmlPackageMerge item) : base(item)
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
                // FixDashPattern gets the border width along with the 5/4 pattern, so dash spacing
                // depends on the line thickness rather than fixed values.
                standardPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });

                DrawRelationLine(drawer, param, standardPen);
            }

            Line endLine = GetEndLine();

            // Wing length is (int)(20 × CapSize): CapSize 1 gives 20, CapSize 0.99 gives 19
            // because the cast truncates.
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), -18.0);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), 18.0);

            // The head is an open polyline, not a filled shape, drawn with the style's cap pen
            // rather than the dashed one.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() {
                leftPoint,
                EndPoint, //This allows the line to connect at the exact right place when drawing vertical lines.
                rightPoint});

            DrawRelationshipTexts(drawer, param, "", true);
        }

        /// <summary>
        /// Empty text means the merge line shows no built-in keyword.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        /// <summary>
        /// Nothing merge-specific is read here.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
