/*
 * Diagram shape for a finite-state-machine transition. It is drawn as a relation line with the
 * Circle line style and a filled triangular arrowhead at the end point. The relation shows no
 * relation text, only its name, which is also the only editable field. The relation always reports
 * itself as directed.
 */
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.FiniteStateMachine
{
    [Serializable]
    public class ConcreteTransition : ConcreteRelation
    {
        protected ConcreteTransition()
        {
            // Both constructors apply the same default, so every new or deserialized transition
            // starts with the Circle line style.
            SetDefaultValues();
        }

        public ConcreteTransition(Transition item)
            : base(item)
        {
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            LineStyle = LineStyle.Circle;
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);

            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            var l = GetEndLine();
            // Both side corners of the arrowhead come from the end line, stepped back by 20 times
            // CapSize and rotated by -18 and 18. With CapSize 1, each point sits 20 units back
            // from the tip.
            var p1 = DrawingUtils.MoveAndRotatePoint(l, (int)(20f * style.CapSize), -18);
            var p2 = DrawingUtils.MoveAndRotatePoint(l, (int)(20f * style.CapSize), 18);
            // The tip of the triangle is the relation's end point itself.
            var pts = new[] { EndPoint, p1, p2 };
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), pts);
            drawer.DrawPolygon(style.Border.RelationshipCapPen, pts);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override DiagramNavigableField? GetFieldAtNormalized(Point location)
        {
            if (NameBounds.Contains(location))
            {
                return GetNameField();
            }
            // Outside the name area there is no editable field, and the base lookup is not
            // consulted.
            return null;
        }

        public override bool IsDirected()
        {
            return true;
        }
    }
}
