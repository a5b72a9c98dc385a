/*
 * Draws a UML actor as a stick figure above its name and stereotype lines. Draw rebuilds the
 * layout when it is flagged invalid or the cached layout hash differs. It then draws the selection
 * and hover outlines and fits the figure into the space left above the text. CalculateLayout
 * stacks text from the bottom up: the name sits at the bottom and each further stereotype goes
 * higher. Saving and loading keep no actor-specific details.
 */
using System;
using ElleRen.Visualisation;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramTools;
using System.Xml.Linq;
using System.Xml;
using System.Drawing.Drawing2D;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable()]
    public class ConcreteUmlActor : ConcreteEntity 
    {
        #region Constructors

        protected ConcreteUmlActor()
        {
            
        }
        
        public ConcreteUmlActor(UmlActor umlActor)
            :base(umlActor)
        {

        }

        public ConcreteUmlActor(UmlActor umlActor, RectangleF bounds)
            :base(umlActor, bounds)
        {

        }
        #endregion

        #region Methods

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, this.Bounds);
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, this.Bounds);
            }

            // Total text height below the figure: the name plus every stereotype row.
            float bottomHeight = this.nameBounds.Height;
            foreach (RectangleF rect in this.stereotypesBounds)
            {
                bottomHeight += rect.Height;
            }

            // The figure is at most half as wide as the space above the text is high, and no wider
            // than the item. For bounds of 60×120 with 30 of text, the space is 90 high and the
            // width is min(45, 60) = 45, centred 7.5 in from the left.
            float circleDiameter = Math.Min((bounds.Height - bottomHeight) / 2, bounds.Width);

            RectangleF boundingRect = new RectangleF(Bounds.X + (bounds.Width - circleDiameter) / 2,
                Bounds.Y, circleDiameter, Bounds.Height - bottomHeight);
            
            // When the text takes the whole height, the figure is skipped but the text is still
            // drawn.
            if (boundingRect.Height > 0)
            {
                // The head is a circle a quarter of the figure height across, centred
                // horizontally; in the example it is 22.5 wide. The junction of body and legs sits
                // 5/8 of the way down the figure, and the arms run across at 1/3.
                RectangleF headRect = new RectangleF(boundingRect.Left + boundingRect.Width / 2
                    - boundingRect.Height / 8, boundingRect.Top, boundingRect.Height / 4, boundingRect.Height / 4);

                PointF junction = new PointF(headRect.Left + headRect.Width / 2, boundingRect.Top + boundingRect.Height / 8 * 5);

                // Each stroke is its own figure, so the body, arms and two legs are not joined
                // into one outline.
                GraphicsPath p = new GraphicsPath();
                p.StartFigure();
                p.AddLine(headRect.Left + headRect.Width / 2, headRect.Bottom, junction.X, junction.Y);
                p.CloseFigure();

                p.StartFigure();
                p.AddLine(boundingRect.Left, boundingRect.Top + boundingRect.Height / 3, boundingRect.Right, boundingRect.Top + boundingRect.Height / 3);
                p.CloseFigure();

                p.StartFigure();
                p.AddLine(junction.X, junction.Y, boundingRect.Left, boundingRect.Bottom);
                p.CloseFigure();

                p.StartFigure();
                p.AddLine(junction.X, junction.Y, boundingRect.Right, boundingRect.Bottom);
                p.CloseFigure();

                drawer.DrawEllipseShadow(this, Style, headRect);

                drawer.DrawEllipseBackground(Style, headRect);
                drawer.DrawEllipseBorder(Style, headRect);
                
                drawer.DrawPathBorder(Style, p, bounds);
            }

            DrawName(drawer, param);
            DrawStereotypes(drawer, param);
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            // The cursor starts at the bottom edge and moves up by each measured text height.
            float cursorY = bounds.Bottom;

            //name bounds
            SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
            float nameHeight = nameSize.Height;

            cursorY -= nameHeight;
            nameBounds = new RectangleF(bounds.Left, cursorY, bounds.Width, nameHeight);

            //stereotype bounds
            if (stereotypesBounds.Count != 0)
            {
                stereotypesBounds.Clear();
            }
            // Stereotype rectangles are appended in list order as the cursor moves up. Index i in
            // stereotypesBounds therefore matches Stereotypes[i], as DrawStereotypes and
            // GetFieldAt expect.
            stereotypesBounds.Capacity = Stereotypes.Count;

            for (int i = 0; i < Stereotypes.Count; i++)
            {
                SizeF stereotypeSize = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width);
                float stereotypeHeight = stereotypeSize.Height;

                cursorY -= stereotypeHeight;

                RectangleF stereoTypeRectangle = new RectangleF(bounds.Left, cursorY, bounds.Width, stereotypeHeight);
                stereotypesBounds.Add(stereoTypeRectangle);
            }

            // Caching the hash lets Draw notice later layout-relevant changes without an explicit
            // invalidation.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }

        protected override void SaveDetails(XmlTextWriter xw)
        {
          
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
          
        }

        protected override void LoadItemDetails(XElement elem)
        {
          
        }

        #endregion
    }
}
