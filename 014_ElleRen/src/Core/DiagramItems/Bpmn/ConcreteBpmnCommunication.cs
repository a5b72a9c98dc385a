/*
 * Draws a BPMN communication as a hexagon. DrawElement refreshes the cached layout if needed and
 * builds six corner points from the bounds. It then draws the selection and hover outlines, the
 * styled shadow, fill and border, and finally the name. The detail save and load overrides are
 * empty.
 */
using System;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Drawing;
using ElleRen.Core.Utils;
using System.Drawing.Drawing2D;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;
using ElleRen.ExtensionMethods;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    [Serializable]
    public class ConcreteBpmnCommunication : ConcreteLabeledElement<BpmnCommunication>
    {
        #region constructors
        protected ConcreteBpmnCommunication()
        {
        }

        public ConcreteBpmnCommunication(BpmnCommunication item)
            : base(item)
        {
        }

        public ConcreteBpmnCommunication(BpmnCommunication item, RectangleF bounds)
            : base(item, bounds)
        {
        }
        #endregion

        public override RectangleF GetDefaultBounds()
        {
            // A new element starts at the origin, 60 wide and 50 high.
            return new RectangleF(0, 0, 60, 50);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {

        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is recomputed only when it is flagged as invalid or its hash has changed.
            // Otherwise the cached layout is reused.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            // The left and right points sit at half the height, and the flat edges span from a
            // quarter to three quarters of the width. For the default 60 by 50 bounds the points
            // are (0,25), (15,0), (45,0), (60,25), (45,50) and (15,50).
            PointF[] hexagonShape = new PointF[] 
            {
                new PointF(bounds.X, bounds.Y + (bounds.Height / 2f)),
                new PointF(bounds.X + (Bounds.Width / 4f), bounds.Y),
                new PointF(bounds.X + (Bounds.Width / 4f * 3f), bounds.Y),
                new PointF(bounds.Right, bounds.Y + (bounds.Height / 2f)),
                new PointF(bounds.X + (Bounds.Width / 4f * 3f), bounds.Bottom),
                new PointF(bounds.X + (Bounds.Width / 4f), bounds.Bottom)
            };

            // The highlight outlines are drawn before the shape, so the fill painted afterwards
            // covers their inner half.
            if (param.IsSelected)
            {
                drawer.DrawPolygon(drawer.SelectionPen, hexagonShape);
            }

            if (param.IsHover)
            {
                drawer.DrawPolygon(drawer.HoverPen, hexagonShape);
            }

			drawer.DrawPolygonShadow(Style, hexagonShape, bounds);
			drawer.DrawPolygonBackground(Style, hexagonShape, bounds);
			drawer.DrawPolygonBorder(Style, hexagonShape, bounds);

			DrawName(drawer, param);
		}

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override bool ContainsPoint(Point point, bool ignoreLabels)
        {
            // Hit testing uses the rectangle OutlineBounds, not the hexagon, so points in the
            // cut-off corners still count. The ignoreLabels flag does not change the result.
            return OutlineBounds.Contains(point);
        }
    }
}
