/*
 * Draws a calculation-diagram connector as a directed line ending in a filled arrow head, labelled
 * with its model's filter in brackets when one is set. Only the name label area responds to hit
 * tests. When either end is reattached, the containing calculation diagram is recalculated so that
 * results follow the new connection.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.Core.Validation;
using ElleRen.Core.Projecting.Validation;
using ElleRen.Core.Projecting.Model;
using GarreTix.Common.Geometry;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    [Serializable]
    public class ConcreteCdConnector : ConcreteRelation
    {
        protected ConcreteCdConnector() { }
        public ConcreteCdConnector(CdConnector item) : base(item) { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            // Draw arrow head
            var endLine = GetEndLine();
            // Both head corners are placed at 20 times the style's cap size, truncated to an
            // integer, from the end line and turned by -18 and +18 degrees; a cap size of 1.5
            // gives a distance of 30.
            var p2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20f * style.CapSize), -18d);
            var p3 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20f * style.CapSize), 18d);
            // The triangle joins the end point to those two corners; it is filled with the border
            // color and outlined with the cap pen.
            PointF[] points = new PointF[] { this.EndPoint, p2, p3 };
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), points);
            drawer.DrawPolygon(style.Border.RelationshipCapPen, points);

            DrawRelationshipTexts(drawer, param, GetRelationText(), true);
        }
        public override string GetRelationText()
        {
            // Casts the model element to CdConnector, so this connector must wrap one.
            string filter = ((CdConnector)this.ModelElement).Filter;
            if (!string.IsNullOrEmpty(filter))
            {
                // A filter of "x>0" gives " [x>0]"; with no filter the label is empty.
                return " [" + filter + "]";
            }
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override Projecting.DiagramNavigableField GetFieldAtNormalized(System.Drawing.Point location)
        {
            if (this.NameBounds.Contains(location))
            {
                return GetNameField();
            }
            return null;
        }

        public override bool IsDirected()
        {
            return true;
        }

        protected override void OnFromItemChanged()
        {
            base.OnFromItemChanged();
            // Recalculation happens only when the parent is a CalculationDiagram; in any other
            // diagram only the base handling runs.
            if (this.ParentDiagram is ElleRen.Core.Diagrams.Other.CalculationDiagram cDiag)
            {
                cDiag.Recalculate();
            }
        }

        protected override void OnToItemChanged()
        {
            base.OnToItemChanged();
            if (this.ParentDiagram is ElleRen.Core.Diagrams.Other.CalculationDiagram cDiag)
            {
                cDiag.Recalculate();
            }
        }
    }
}
