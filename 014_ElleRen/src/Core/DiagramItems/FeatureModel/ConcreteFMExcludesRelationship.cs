/*
 * Draws a dashed line between two diagram elements with a filled triangular cap at each end and no
 * relation text. The line pattern, colour, width and cap size all come from the style that the
 * drawing parameters resolve for this item.
 */
using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.FeatureModel;

public class ConcreteFMExcludesRelationship : ConcreteRelation<FMExcludesRelationship> {

	public ConcreteFMExcludesRelationship() {

	}

	public ConcreteFMExcludesRelationship(FMExcludesRelationship item) : base(item) {

	}

	public override string GetRelationText() {
		return "";
	}

	protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param) {
		var style = param.GetStyle(this.Style);

		using (var p = new Pen(style.Border.BorderColor, style.Border.BorderWidth)) {
			p.DashStyle = DashStyle.Custom;
			// The base pattern of 5 on and 4 off is passed to FixDashPattern together with the
			// border width, so the dashes depend on the line thickness.
			p.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, [5, 4]);
			DrawRelationLine(drawer, param, p);
		}

        // Draw line cap
        var gsl = GetStartLine();
        // The two base corners of the start cap lie 20 × CapSize along the start line, at -18 and
        // +18 degrees. The product is truncated to an int, so a CapSize of 1.5 gives 30 and 0.04
        // gives 0.
        var p1 = DrawingUtils.MoveAndRotatePoint(gsl, (int) (20*style.CapSize), -18);
		var p2 = DrawingUtils.MoveAndRotatePoint(gsl, (int) (20*style.CapSize), 18);
		var points = new[] { StartPoint, p1, p2 };
		// Filling first and then outlining with the cap pen keeps the triangle edge in the cap
		// pen's style on top of the fill.
		drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), points);
        drawer.DrawPolygon(style.Border.RelationshipCapPen, points);

        // Draw line cap
        var gel = GetEndLine();
        // The end cap mirrors the start cap, built from the end line so that it points at
        // EndPoint.
        var p3 = DrawingUtils.MoveAndRotatePoint(gel, (int) (20*style.CapSize), -18);
		var p4 = DrawingUtils.MoveAndRotatePoint(gel, (int) (20 * style.CapSize), 18);
		var points2 = new[] { EndPoint, p3, p4 };
		drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), points2);
		drawer.DrawPolygon(style.Border.RelationshipCapPen, points2);

		// An empty text is passed here, consistent with GetRelationText returning an empty string.
		DrawRelationshipTexts(drawer, param, "", true);
    }
}
