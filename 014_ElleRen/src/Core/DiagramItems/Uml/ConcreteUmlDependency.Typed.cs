using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A dependency of type T drawn as a dashed line with an open arrowhead at the supplier.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUmlDependency<T> : ConcreteRelation<T> where T : ModelElement, IAbstractRelation
    {
        protected ConcreteUmlDependency()
        {
        }

        public ConcreteUmlDependency(T item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "";
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });
                DrawRelationLine(drawer, param, pen);
            }
            DrawHead(drawer, style, GetEndLine());
            DrawRelationshipTexts(drawer, param, GetRelationText(), true);
        }

        /// <summary>
        /// The head at the supplier: an open arrowhead whose arms reach back 20 units per cap size,
        /// 18 degrees to each side.
        /// </summary>
        protected virtual void DrawHead(DiagramDrawer drawer, ItemStyle style, Line endLine)
        {
            PointF leftPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), -18.0);
            PointF rightPoint = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20.0f * style.CapSize), 18.0);
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() { leftPoint, EndPoint, rightPoint });
        }
    }
}
