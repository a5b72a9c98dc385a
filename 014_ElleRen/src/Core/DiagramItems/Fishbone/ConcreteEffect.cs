/*
 * Renders a fishbone effect as a right-pointing triangle with the element name placed inside it.
 * DrawElement paints the triangle in three layers from the current style. GetElementOutlinePath
 * builds the same triangle as a GraphicsPath, so both methods must compute identical points.
 * Layout uses the base class's standard centred calculation, and no extra data is saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Geometry;
using GarreTix.Common.Lang;
using GarreTix.Common.Logging;
using GarreTix.Serialization;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.ElementsToDraw;
using ElleRen.Core.DiagramRendering.WaypointCreation;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Managing.Executing;
using ElleRen.ProjectXml;
using ElleRen.UserControls.ProjectManagement;
using ElleRen.UserControls.PropertyWindow;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class ConcreteEffect : ConcreteEntity<Effect>
    {
        #region Constructors
        protected ConcreteEffect() { }

        public ConcreteEffect(Effect item) : base(item) { }

        public ConcreteEffect(Effect item, RectangleF bounds)
            : base(item, bounds) { }

        #endregion

        #region Overrides of ConcreteDiagramElement

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 60, 40);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Pobranie stylu stanu
            ItemStyle style = param.GetStyle(Style);

            // Odczyt wymiarów prostokąta 
            RectangleF rectangle = Bounds;

            // The corners come from Bounds: the top-left corner, the middle of the right edge and
            // the bottom-left corner. With the default 60 by 40 box at the origin this gives
            // (0,0), (60,20) and (0,40).
            PointF middle = new PointF(rectangle.Left, rectangle.Top);
            PointF beak = new PointF(rectangle.Right, rectangle.Top + rectangle.Height / 2);
            PointF bottom = new PointF(rectangle.Left, rectangle.Bottom);
            PointF[] body = { middle, beak, bottom };
            // The layers go shadow, then fill, then border. Each layer paints over the one before,
            // so reordering would hide the border or cover the fill with shadow.
            drawer.DrawPolygonShadow(style, body, rectangle); // Rysowanie cienia mordy.  
            drawer.DrawPolygonBackground(style, body, rectangle); // Rysowanie wypełnienia mordy.  
            drawer.DrawPolygonBorder(style, body, rectangle); // Rysuje obramowanie mordy.  
            DrawNameInShape(drawer, param, body);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            // Repeats the vertices from DrawElement. If one method changes its points without the
            // other, this outline no longer matches the drawn triangle.
            GraphicsPath path = new GraphicsPath();
            PointF middle = new PointF(Bounds.Left, Bounds.Top);
            PointF beak = new PointF(Bounds.Right, Bounds.Top + Bounds.Height / 2);
            PointF bottom = new PointF(Bounds.Left, Bounds.Bottom);
            PointF[] body = { middle, beak, bottom };
            path.AddPolygon(body);
            return path;
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer);
        }

        #endregion

        #region Persisting and Loading

        public override void SaveDetails(SimXmlWriter xw) { }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
