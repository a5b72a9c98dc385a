/*
 * Draws a fishbone option as a plain rectangle filling its bounds, with the name written inside.
 * The drawn rectangle and the outline path both use Bounds directly, so they stay in step whenever
 * the element is moved or resized. Default size is 100 by 60, and layout uses the standard centred
 * calculation. Nothing beyond the base class is persisted.
 */
using System;
using System.Drawing;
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
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class ConcreteOption : ConcreteEntity<Option>
    {
        #region Constructors
        protected ConcreteOption() { }

        public ConcreteOption(Option item) : base(item) { }

        public ConcreteOption(Option item, RectangleF bounds)
            : base(item, bounds) { }

        #endregion

        #region Overrides of ConcreteDiagramElement

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100f, 60);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Pobranie stylu stanu
            ItemStyle style = param.GetStyle(Style);

            // Odczyt wymiarów prostokąta 
            RectangleF rectangle = Bounds;
            
            // Wyrysowywanie prostokąta
            drawer.DrawRectangleBackground(style, rectangle);
            // The border comes after the background so the fill cannot cover it. Unlike the effect
            // triangle, no shadow is drawn.
            drawer.DrawRectangleBorder(style, rectangle);

            // Rysowanie nazwy stanu wewnątrz 
            DrawName(drawer, param);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            // The path is the whole bounding rectangle, so the outline coincides exactly with the
            // shape that DrawElement draws.
            path.AddRectangle(Bounds);
            return path;
        }
        #endregion

        #region Persisting and Loading

        public override void SaveDetails(SimXmlWriter xw) { }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
