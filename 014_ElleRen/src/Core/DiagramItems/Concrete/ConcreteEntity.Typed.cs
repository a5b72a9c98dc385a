using System;
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Box-shaped diagram element of a model element of type T.
    /// </summary>
    [Serializable]
    public abstract class ConcreteEntity<T> : ConcreteEntity where T : class, IModelElement
    {
        protected ConcreteEntity()
        {
        }

        public ConcreteEntity(T item) : base((ModelElement)(object)item)
        {
        }

        public ConcreteEntity(T item, RectangleF bounds) : base((ModelElement)(object)item, bounds)
        {
        }

        /// <summary>
        /// Draws the element as a box in its style with its stereotypes, name and tagged values
        /// where the layout put them: the kinds whose drawn class gives no shape of its own.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawRectangle(drawer, param, Bounds);
            DrawTexts(drawer, param);
        }

        /// <summary>An ellipse in the area in the element's style: its shadow, background and border.</summary>
        protected void DrawEllipse(DiagramDrawer drawer, DrawingParameters param, RectangleF area)
        {
            ItemStyle style = param.GetStyle(Style);
            drawer.DrawEllipseShadow(style, area);
            drawer.DrawEllipseBackground(style, area);
            drawer.DrawEllipseBorder(style, area);
        }

        /// <summary>The stereotypes, the name and the tagged values where the layout put them.</summary>
        protected void DrawTexts(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);
        }

        /// <summary>
        /// The element typed as T; storage stays in the base.
        /// </summary>
        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            get { return base.ModelElement as T; }
            set { base.ModelElement = (ModelElement)(object)value; }
        }
    }
}
