/*
 * Draws a generalization relation: the selection marks and the relation line through the base
 * helpers, then a white-filled triangular arrowhead at the last point, then the relationship texts
 * with an empty extra text.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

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
    public class ConcreteUmlGeneralization : ConcreteRelation<UmlGeneralization>
    {
        protected ConcreteUmlGeneralization() { }

        public ConcreteUmlGeneralization(UmlGeneralization item) : base(item) { }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            var endpoint = AllPoints.Last();
            // The last segment, running back from the tip, orients the head; its two corners lie
            // 20 along it at -18 and 18, giving a narrow triangle whose apex is the end point.
            var line = new Line(endpoint, AllPoints[AllPoints.Count-2]);
            var point1 = DrawingUtils.MoveAndRotatePoint(line, 20,-18);
            var point2 = DrawingUtils.MoveAndRotatePoint(line, 20, 18);
            var points = new[] { endpoint, point1, point2 };
            // Filling with white before outlining hides the relation line under the head.
            drawer.FillPolygon(
                Brushes.White,
                points);
            drawer.DrawPolygon(Style.BorderPen,
                points);
            DrawRelationshipTexts(drawer, param, "");
            
        }
       
        #region load/store

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        #endregion
    }
}
