/*
 * Draws a feature-model "requires" link as a dashed line ending in a solid triangular arrowhead,
 * with no multiplicity label. The pen uses a 5-on, 4-off pattern adjusted to the border width by
 * FixDashPattern, and it is disposed as soon as the line is drawn. The arrowhead's tip is
 * EndPoint. Its other two corners lie 20×CapSize along the end segment, rotated by -18 and +18
 * degrees, and the triangle is filled with the border color and then outlined with the cap pen.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Core.Help;
using GarreTix.Common.Geometry;
using ElleRen.Core.Compatibility;
using ElleRen.Core.Projecting.LabelManagement;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Proxies;
using ElleRen.Core.Commands.SimpleCommands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.CustomDiagramming;

using ElleRen.Core.DiagramItems.Labels;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Serialization;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.DiagramRendering.LabelRendering;
using ElleRen.Core.Commands;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
	public class ConcreteFMRequiresRelationship : ConcreteRelation<FMRequiresRelationship>
    {
        public ConcreteFMRequiresRelationship()
        {

        }

        public ConcreteFMRequiresRelationship(FMRequiresRelationship item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            // The empty text means no relation-type string is drawn beside the line.
            return "";
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            using (Pen borderPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                borderPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });
                //Draw requirement dashed line
                DrawRelationLine(drawer, param, borderPen);
            }

            Line endLine = GetEndLine();
            // The length is truncated to an int. For example, CapSize 1.3 gives 26.
            var firstPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -18);
            var secondPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 18);
            PointF[] points = new[]
            {
                EndPoint,
                firstPoint,
                secondPoint
            };
            // Filled first and outlined after, so the outline stays visible over the fill.
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), points);
            drawer.DrawPolygon(style.Border.RelationshipCapPen, points);

            DrawRelationshipTexts(drawer, param, "");
        }
    }
}
