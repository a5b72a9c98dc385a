/*
 * Draws an artifact as a rectangle with a small page icon near its top-right corner, with the
 * name, stereotypes and tagged values laid out from the top. Everything after the shadow is
 * clipped to the element's screen rectangle, inflated by one, so the content cannot spill out. The
 * clip is cleared again at the end of DrawElement.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlArtifact : ConcreteEntity<UmlArtifact>
    {
        #region Variables
        /// <summary>
        /// This is the icon outline in local coordinates, 10 wide and 15 tall, with its top-right
        /// corner cut diagonally from (6,0) to (10,4). It is static, so every instance shares one
        /// array.
        /// </summary>
        private static PointF[] iconPoints = new[] { new PointF(0, 0), new PointF(0, 15), new PointF(10, 15), 
            new PointF(10, 4), new PointF(6, 0) };
        #endregion

        #region Constructors
        protected ConcreteUmlArtifact() { }

        public ConcreteUmlArtifact(UmlArtifact item) : base(item) { }

        public ConcreteUmlArtifact(UmlArtifact item, RectangleF bounds) : base(item, bounds) { }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));

            drawer.DrawRectangleShadow(Style, bounds);
            // The clip is set after the shadow so that the shadow, which lies outside the bounds,
            // is not cut off. CombineMode.Replace discards any earlier clip, and the rectangle is
            // converted with RectangleToScreen because the clip works in device coordinates.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 1), CombineMode.Replace);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            // The icon is placed 18 left of the right edge and 9 below the top. With the right
            // edge at 200, it spans x 182 to 192 and y top+9 to top+24.
            var p = DrawingUtils.OffsetPoints(iconPoints, new PointF(bounds.Right - 18, bounds.Y + 9));
            drawer.DrawPolygon(Style.Border.BorderPen, p);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);

            // Resetting the clip keeps later items drawn on the same Graphics from being clipped
            // to this artifact.
            drawer.Graphics.ResetClip();
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // The text fields are stacked from the top of the bounds.
            CalculateStandardTopLayout(drawer);
        }
        #endregion

        #region XML related
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements abstract methods
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
