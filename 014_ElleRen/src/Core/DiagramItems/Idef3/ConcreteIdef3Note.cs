/*
 * Draws a note as a rectangle whose lower-left corner is cut diagonally. A CustomID band sits on
 * top, a divider line below it, and the note text fills the rest. CalculateLayoutInternal computes
 * the ID rectangle, the divider endpoints and the text rectangle, and caches them in fields.
 * DrawElement and GetFieldAtNormalized read those cached values, so layout has to run first.
 * SetField writes the edited value to the model and invalidates the layout, so the areas are
 * recomputed.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3Note : ConcreteEntity<Idef3Note>
    {
        /// <summary>
        /// These are set only by CalculateLayoutInternal and stay empty rectangles and points until
        /// it runs.
        /// </summary>
        private RectangleF textRect;
        private RectangleF idRect;
        private PointF point1;
        private PointF point2;

        public ConcreteIdef3Note()
        {
        }

        public ConcreteIdef3Note(Idef3Note note)
            : base(note)
        {
        }

        public ConcreteIdef3Note(Idef3Note note, RectangleF bounds)
            : base(note, bounds)
        {
        }

        /// <summary>
        /// The default size is 120 wide by 60 high.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 120, 60);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal( DiagramDrawer drawer)
        {
            var itemStyle = Style;
            RectangleF bounds = Bounds;
            
            SizeF idSize = drawer.MeasureOtherString(itemStyle, ModelElement.CustomID,
                bounds.Width, false);

            // The ID band is the measured ID height plus vertical padding, with a floor of 18. For
            // example, a 12-high ID with padding 4 gives 16, which is raised to 18.
            float idHeight = idSize.Height + itemStyle.Padding.Vertical;
            idHeight = Math.Max(idHeight, 18f);
            
            idRect = new RectangleF(bounds.Left + itemStyle.Padding.Left, 
                bounds.Top + itemStyle.Padding.Top, 
                bounds.Width - itemStyle.Padding.Horizontal,
                idHeight);

            // The divider spans the full width at top + idHeight + Padding.Top. With top 0,
            // idHeight 18 and Padding.Top 2, it lies at y 20.
            point1 = new PointF(bounds.Left, bounds.Top + idHeight + itemStyle.Padding.Top);
            point2 = new PointF(bounds.Right, bounds.Top + idHeight + itemStyle.Padding.Top);
            
            // The text starts 2 below the divider and runs to the bottom padding. With the divider
            // at 20, bottom 60 and bottom padding 2, it is 60 − 22 − 2 = 36 high.
            textRect = new RectangleF(bounds.Left + itemStyle.Padding.Left, 
                point1.Y + 2, 
                bounds.Width - itemStyle.Padding.Horizontal,
                bounds.Bottom - (point1.Y + 2) - itemStyle.Padding.Bottom);

            return base.CalculateLayoutInternal(drawer);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);
            var bounds = Bounds;

            PointF[] shape = GetShapePoints();

            // A non-positive RoundingModifier draws the polygon with sharp corners; a positive one
            // builds a rounded path from the same points.
            if (itemStyle.RoundingModifier <= 0)
            {
                drawer.DrawPolygonShadow(itemStyle, shape, bounds);
                drawer.DrawPolygonBackground(itemStyle, shape, bounds);
                drawer.DrawPolygonBorder(itemStyle, shape, bounds);
            }
            else
            {
                System.Drawing.Drawing2D.GraphicsPath path = GarreTix.Common.Drawing.ShapeLibrary.GetRoundedPolygon(shape, itemStyle.RoundingModifier, null, true);

                drawer.DrawPathShadow(itemStyle, path, bounds);
                drawer.DrawPathBackground(itemStyle, path, bounds);
                drawer.DrawPathBorder(itemStyle, path, bounds);
            }

            drawer.DrawString(ModelElement.CustomID, itemStyle.NameStyle, idRect);

            // The divider is drawn between the ID and the text so it separates the two bands.
            drawer.DrawLine(itemStyle, point1, point2);

            drawer.DrawString(ModelElement.Text, itemStyle.TextStyle, textRect);
        }

        private PointF[] GetShapePoints()
        {
            RectangleF bounds = Bounds;
            // The cut corner measures 20 × CapSize. For bounds 0,0,120,60 with CapSize 1, the
            // points are (0,0), (0,40), (20,60), (120,60), (120,0), and (0,0) again, which closes
            // the outline.
            float capSize = 20 * Style.CapSize;

            PointF[] points = new PointF[6];
            points[0] = new PointF(bounds.X, bounds.Y);
            points[1] = new PointF(bounds.X, bounds.Bottom - capSize);
            points[2] = new PointF(bounds.X + capSize, bounds.Bottom);
            points[3] = new PointF(bounds.Right, bounds.Bottom);
            points[4] = new PointF(bounds.Right, bounds.Y);
            points[5] = new PointF(bounds.X, bounds.Y);

            return points;
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // The text area is checked before the ID area. A point outside both returns null, so
            // nothing is editable there.
            if (textRect.Contains(location))
            {
                return new DiagramNavigableField(this, ModelElement, "Text", ModelElement.Text, Rectangle.Round(textRect));
            }
            if (idRect.Contains(location))
            {
                return new DiagramNavigableField(this, ModelElement, "CustomID", ModelElement.CustomID, Rectangle.Round(idRect));
            }

            return null;
        }

        public override bool SetField(DiagramNavigableField field, string newValue, out Commands.Mementos.BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;

            // The field names match those produced by GetFieldAtNormalized. Either edit can change
            // measured sizes, so the layout is invalidated. Any other name returns false, and the
            // memento is always null.
            if (field.Name == "Text")
            {
                ModelElement.Text = newValue;

                InvalidateLayout();
                return true;
            }
            if (field.Name == "CustomID")
            {
                ModelElement.CustomID = newValue;

                InvalidateLayout();
                return true;
            }

            return false;
        }

        #region Persistence
        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }
        #endregion // Persistence
    }
}
