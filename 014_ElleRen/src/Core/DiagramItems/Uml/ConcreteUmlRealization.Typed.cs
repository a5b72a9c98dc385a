using System;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A realization of type T: a dependency whose head at the realized element is a hollow
    /// triangle.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUmlRealization<T> : ConcreteUmlDependency<T> where T : ModelElement, IAbstractRelation
    {
        protected ConcreteUmlRealization()
        {
        }

        public ConcreteUmlRealization(T item) : base(item)
        {
        }

        protected override void DrawHead(DiagramDrawer drawer, ItemStyle style, Line endLine)
        {
            PointF pointA = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -18);
            PointF pointB = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 18);
            PointF[] triangle = new PointF[] { EndPoint, pointA, pointB };
            // The white fill hides the dashed line under the hollow triangle.
            drawer.FillPolygon(Brushes.White, triangle);
            drawer.DrawPolygon(style.Border.BorderPen, triangle);
        }
    }
}
