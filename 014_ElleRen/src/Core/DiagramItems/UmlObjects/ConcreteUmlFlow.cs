using System;
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// An activity edge of type T: a solid line with an open arrowhead at its target, labelled
    /// with its guard in brackets and its name, e.g. "[valid] next".
    /// </summary>
    [Serializable]
    public abstract class ConcreteUmlFlow<T> : ConcreteRelation<T> where T : ModelElement, IAbstractRelation
    {
        protected ConcreteUmlFlow()
        {
        }

        public ConcreteUmlFlow(T item) : base(item)
        {
        }

        /// <summary>
        /// The guard of the flow, empty when it has none.
        /// </summary>
        protected abstract string Guard { get; }

        public override string GetRelationText()
        {
            string guard = string.IsNullOrEmpty(Guard) ? "" : "[" + Guard + "] ";
            return (guard + ModelElement.Name).Trim();
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line endLine = GetEndLine();
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -25);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 25);
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() { leftPoint, EndPoint, rightPoint });
            DrawRelationshipTexts(drawer, param, GetRelationText(), false);
        }
    }

    /// <summary>
    /// A control flow between activity nodes.
    /// </summary>
    [Serializable]
    public class ConcreteUmlControlFlow : ConcreteUmlFlow<UmlControlFlow>
    {
        protected ConcreteUmlControlFlow()
        {
        }

        public ConcreteUmlControlFlow(UmlControlFlow item) : base(item)
        {
        }

        protected override string Guard => ModelElement.Guard;
    }

    /// <summary>
    /// An object flow between activity nodes.
    /// </summary>
    [Serializable]
    public class ConcreteUmlObjectFlow : ConcreteUmlFlow<UmlObjectFlow>
    {
        protected ConcreteUmlObjectFlow()
        {
        }

        public ConcreteUmlObjectFlow(UmlObjectFlow item) : base(item)
        {
        }

        protected override string Guard => ModelElement.Guard;
    }

    /// <summary>
    /// An exception handler: a lightning-bolt line from the protected node to the handler, with
    /// an open arrowhead at the handler.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExceptionHandler : ConcreteRelation<UmlExceptionHandler>
    {
        protected ConcreteUmlExceptionHandler()
        {
        }

        public ConcreteUmlExceptionHandler(UmlExceptionHandler item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "";
        }

        /// <summary>
        /// The line runs from the start to a point just before the middle, jumps sideways across
        /// the middle, and goes on to the end, so it reads as a bolt.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            PointF start = StartPoint;
            PointF end = EndPoint;
            PointF middle = new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2);
            Line toMiddle = new Line(middle, start);
            Line fromMiddle = new Line(middle, end);
            PointF before = DrawingUtils.MoveAndRotatePoint(toMiddle, 10, 60);
            PointF after = DrawingUtils.MoveAndRotatePoint(fromMiddle, 10, 60);
            drawer.DrawLines(style.Border.BorderPen, new List<PointF>() { start, before, after, end });
            Line endLine = new Line(end, after);
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(15 * style.CapSize), -25);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(15 * style.CapSize), 25);
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() { leftPoint, end, rightPoint });
        }
    }
}
