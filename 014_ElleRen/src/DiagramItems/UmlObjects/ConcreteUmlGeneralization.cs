using System;
using System.Linq;
using ElleRen.Projecting;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlGeneralization : ConcreteRelation
    {
        protected ConcreteUmlGeneralization() { }

        public ConcreteUmlGeneralization(UmlGeneralization item) : base(item) { }

        /// <summary>
        /// Draws the line, then a hollow arrowhead at the last point.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer);
            var endpoint = LinePoints.Last();
            // Needs at least two line points; the line runs backwards from the end point along the
            // last segment.
            var line = new Line(endpoint, LinePoints[LinePoints.Count-2]);
            // The arrowhead corners lie 20 along that line and 18 to each side, by the
            // MoveAndRotatePoint arguments.
            var point1 = DrawingUtils.MoveAndRotatePoint(line, 20,-18);
            var point2 = DrawingUtils.MoveAndRotatePoint(line, 20, 18);
            var points = new[] { endpoint, point1, point2 };
            drawer.FillPolygon(
                Brushes.White,
                points);
            drawer.DrawPolygon(Style.BorderPen,
                points);
            DrawRelationshipTexts(drawer, param, "");
            
        }
       
        #region load/store

        protected override void SetDetailsFromXElement(XElement elem)
        {

        }

        #endregion
    }
}
