/*
 * Defines the fishbone edge in two parts: Edge is the model relation and ConcreteEdge is its drawn
 * form. ConcreteEdge reports itself as directed. It draws the selection, the relation line, an
 * open arrowhead at the end point and then the relationship texts, in that order, so later items
 * paint over earlier ones. Edge ignores the bounds argument when it creates its concrete element.
 */
using System;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Lang;
using GarreTix.Common.Logging;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.WaypointCreation;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Managing.Executing;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class ConcreteEdge : ConcreteRelation
    {
        #region Constructors

        protected ConcreteEdge() { }

        public ConcreteEdge(Edge item) : base(item) { }

        #endregion

        #region Overrides of ConcreteDiagramElement

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            DrawArrow(drawer, style);
            DrawRelationshipTexts(drawer, param, String.Empty, true);
        }

        private void DrawArrow(DiagramDrawer drawer, ItemStyle style)
        {
            // The arrowhead is built from the end line. Its two side points use the same first
            // argument, 15, and differ only in the sign of the second, -20 and 20.
            Line line = GetEndLine();

            PointF point1 = DrawingUtils.MoveAndRotatePoint(line, 15, -20);
            PointF point2 = DrawingUtils.MoveAndRotatePoint(line, 15, 20);

            // EndPoint sits in the middle of the array, so DrawLines strokes two segments meeting
            // at the tip and leaves the head open rather than filled.
            PointF[] arrow = new PointF[3];
            arrow[0] = point1;
            arrow[1] = EndPoint;
            arrow[2] = point2;

            drawer.DrawLines(style, arrow);
        }
        #endregion

        #region Overrides of ConcreteRelation

        public override bool IsDirected()
        {
            return true;
        }

        public override string GetRelationText()
        {
            return "";
        }
        #endregion
    }

    public class Edge : AbstractRelation<ConcreteEdge>
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "fishbone-edge"; }
        }
        #endregion

        protected Edge() { }

        public Edge(Project project, string name)
            : base(project, name) { }

        #region Overrides of ModelElement
        public override ConcreteEdge CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteEdge(this);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        #endregion
    }
}
