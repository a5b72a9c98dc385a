/*
 * Draws a UML extend relation as a dashed line with an open arrowhead, labelled with its extension
 * point in parentheses when one is set. GetLayoutHash includes the extension point along with the
 * name and display settings, so the hash changes when the extension point is edited.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlExtend : ConcreteRelation<UmlExtend> {
        protected ConcreteUmlExtend()
            : base() {

        }

        public ConcreteUmlExtend(UmlExtend item)
            : base(item) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            DrawSelection(drawer, param);

            // A pen is made for each draw from the border colour and width and disposed of
            // afterwards; the 5, 4 pattern is in multiples of the pen width, giving 5-wide dashes
            // with 4-wide gaps.
            using (Pen dashPen = new Pen(this.Style.Border.BorderColor, this.Style.Border.BorderWidth)) {
                dashPen.DashStyle = DashStyle.Custom;
                dashPen.DashPattern = new float[] { 5f, 4f };
                DrawRelationLine(drawer, param, dashPen);
            }

            // The open arrowhead is two strokes from EndPoint to points offset 20 along the last
            // segment at -25 and 25, so the path needs at least two points.
            PointF lastPoint = AllPoints.Last();
            Line arrowLine = new Line(lastPoint, AllPoints[AllPoints.Count - 2]);
            PointF arrowPoint1 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, -25);
            PointF arrowPoint2 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, 25);
            drawer.DrawLine(this.Style.BorderPen, EndPoint, arrowPoint1);
            drawer.DrawLine(this.Style.BorderPen, EndPoint, arrowPoint2);

            UmlExtend extend = ModelElement;
            // For a null or empty extension point, no prefix is drawn; for example, "login" gives
            // the prefix "(login)".
            if (string.IsNullOrEmpty(extend.ExtensionPoint)) {
                DrawRelationshipTexts(drawer, param, "");
            }
            else {
                string prefix = "(" + extend.ExtensionPoint + ")";
                DrawRelationshipTexts(drawer, param, prefix);
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
            //Nothing more to load
        }

        /// <summary>
        /// The parts are summed, so their order doesn't matter, and stereotypes count only by
        /// number: renaming one leaves the hash unchanged.
        /// </summary>
        protected override int GetLayoutHash() {
            int result = 0;
            result += Name.GetHashCode();
            result += Stereotypes.Count.GetHashCode();
            result += ShowStereotypes.GetHashCode();
            result += ShowCustomId.GetHashCode();
            result += NamePosition.GetHashCode();
            result += ModelElement.ExtensionPoint.GetHashCode();

            return result;
        }
    }
}
