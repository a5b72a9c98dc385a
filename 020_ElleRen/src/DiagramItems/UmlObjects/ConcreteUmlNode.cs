/*
 * Draws a UML node as a box with a slanted top face and right side face, each 15 units deep. Draw
 * first recalculates the layout when it is invalidated or the layout hash no longer matches the
 * cached one. It then builds three polygons from Bounds and paints, in order: the outlines, the
 * shadow, the side face, the top face, the front face, the stereotypes and name, and finally the
 * outer border. The node has no extra details to save or load.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// This class represents a concrete UML node.
    /// </summary>
    [Serializable]
    public class ConcreteUmlNode: ConcreteEntity
    {
        protected ConcreteUmlNode()
            : base()
        {
        }

        public ConcreteUmlNode(UmlNode umlNode)
            : base(umlNode)
        {
        }

        public ConcreteUmlNode(UmlNode umlNode, RectangleF bounds)
            : base(umlNode, bounds)
        {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The hash check catches layout-relevant changes even when LayoutInvalidated was not
            // set. CalculateLayout passes 20 to CalculateStandardTopLayout.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            // masterPoints is the right side face. For bounds (0,0,100,80) it runs (85,15),
            // (100,0), (100,65), (85,80), and back to (85,15).
            PointF[] masterPoints = new PointF[] {
																	new PointF(Bounds.Right - 15, Bounds.Y + 15),
																	new PointF(Bounds.Right, Bounds.Y),
																	new PointF(Bounds.Right, Bounds.Bottom - 15),
																	new PointF(Bounds.Right - 15, Bounds.Bottom),
																	new PointF(Bounds.Right - 15, Bounds.Y + 15)				
                                                                 };

            // childPoints is the top face. For bounds (0,0,100,80) it runs (0,15), (85,15),
            // (100,0), (15,0), and back to (0,15).
            PointF[] childPoints = new PointF[] {
																	new PointF(Bounds.Left, Bounds.Y + 15),
																	new PointF(Bounds.Right - 15, Bounds.Y + 15),
																	new PointF(Bounds.Right, Bounds.Y),
																	new PointF(Bounds.Left + 15, Bounds.Y),
																	new PointF(Bounds.Left, Bounds.Y + 15)
                                                                 };

			// Shadow points
            PointF[] polyPoints = new PointF[] {
																	new PointF(Bounds.Left, Bounds.Y + 15),
																	new PointF(Bounds.Left + 15, Bounds.Y),
																	new PointF(Bounds.Right, Bounds.Y),
																	new PointF(Bounds.Right, Bounds.Bottom - 15),
																	new PointF(Bounds.Right - 15, Bounds.Bottom),
																	new PointF(Bounds.Left, Bounds.Bottom),
																	new PointF(Bounds.Left, Bounds.Y + 15)
                                                                 };

            // polyPoints traces the whole silhouette. For bounds (0,0,100,80) it runs (0,15),
            // (15,0), (100,0), (100,65), (85,80), (0,80). It is used for the outlines, the shadow
            // and the final border.
            if (param.IsSelected)
            {
                drawer.DrawPolygon(drawer.SelectionPen, polyPoints);
            }

            if (param.IsHover)
            {
                drawer.DrawPolygon(drawer.HoverPen, polyPoints);
            }

            drawer.DrawPolygonShadow(this, Style, polyPoints, bounds);
            // The background area for the side face is the 15-wide strip at the right over the
            // full height. Its coordinates are truncated to int, so fractional bounds are rounded
            // toward zero.
            drawer.DrawPolygonBackground(Style, masterPoints, new Rectangle((int)Bounds.Right - 15, (int)Bounds.Y, 15, (int)Bounds.Height));
            drawer.DrawPolygon(Style.BorderPen, masterPoints);

            drawer.DrawPolygonBackground(Style, childPoints, new Rectangle((int)Bounds.X, (int)Bounds.Y, (int)Bounds.Width, 15));
            drawer.DrawPolygon(Style.BorderPen, childPoints);

            // The front face is what remains after the top and side faces. For bounds (0,0,100,80)
            // it is (0,15,85,65).
            RectangleF newBounds = new RectangleF(Bounds.Left, Bounds.Top + 15, Bounds.Width - 15, Bounds.Height - 15);

            drawer.DrawRectangleBackground(Style, newBounds);
            drawer.DrawRectangle(Style.BorderPen, newBounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            // The outer border is drawn last so it sits over the edges of all three faces.
            drawer.DrawPolygonBorder(Style, polyPoints, bounds);
        }

        private void CalculateLayout(ElleRen.Visualisation.DiagramDrawer drawer)
        {
            CalculateStandardTopLayout(drawer, 20);
        }

        protected override void SaveDetails(System.Xml.XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}
