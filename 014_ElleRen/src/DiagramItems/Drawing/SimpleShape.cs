using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing
{
    /// <summary>
    /// A model for a concrete shape like a rectangle or an ellipse.
    /// </summary>
    [Serializable()]
    public class SimpleShape : DrawingItem
    {
        private ShapeType shapeType;
        /// <summary>
        /// Gets the type name of the item.
        /// </summary>
        public override string TypeName
        {
            get { return "drawing-shape"; }
        }

        public ShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        protected SimpleShape() { }

        /// <summary>
        /// Creates a new instance of the shape.
        /// </summary>
        /// <param name="shapeType">The type of the shape.</param>
        /// <param name="uid">The uid of the item.</param>
        /// <param name="name">The name of the item.</param>
        public SimpleShape(Project project, ShapeType shapeType, string uid, string name)
            : base(project, uid, name)
        {
            this.shapeType = shapeType;
        }

        /// <summary>
        /// Draws this item.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Additional drawing parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Any shape type not listed here draws nothing.
            switch (shapeType)
            {
                case ShapeType.Rectangle:
                    drawer.DrawRectangleShadow(Style, bounds);
                    drawer.DrawRectangleBackground(Style, bounds);
                    drawer.DrawRectangleBorder(Style, bounds);
                    break;
                case ShapeType.Ellipse:
                    drawer.DrawEllipseShadow(Style, bounds);
                    drawer.DrawEllipseBackground(Style, bounds);
                    drawer.DrawEllipseBorder(Style, bounds);
                    break;
                case ShapeType.ArrowLeft:
                    DrawLeftArrow(drawer, param);
                    break;
                case ShapeType.ArrowRight:
                    DrawRightArrow(drawer, param);
                    break;
                case ShapeType.ArrowDown:
                    DrawDownArrow(drawer, param);
                    break;
                case ShapeType.ArrowUp:
                    DrawUpArrow(drawer, param);
                    break;
            }
        }

        /// <summary>
        /// Draws the down arrow.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Drawing parameters.</param>
        private void DrawDownArrow(DiagramDrawer drawer, DrawingParameters param)
        {
            // The down arrow's shaft spans the middle half of the width, from the top edge to
            // three quarters of the height, where the head widens to the full width and meets at
            // the bottom centre. For bounds (0,0,100,80): shaft x 25..75, head starts at y 60, tip
            // at (50,80).
            float x1 = bounds.X + bounds.Width / 4f;
            float x2 = bounds.X + bounds.Width / 4f * 3f;
            float middleX = bounds.X + bounds.Width / 2f;
            // Head starts three quarters down, so the shaft takes the top 75% of the height.
            float topY = bounds.Y + bounds.Height / 4f * 3f;

            // The last point repeats the first so the outline closes; the shadow, background and
            // border all use this same point list and bounds.
            var pointList = new PointF[] { new PointF(x1, bounds.Y), new PointF(x1, topY), new PointF(bounds.X, topY), new PointF(middleX, bounds.Bottom), new PointF(bounds.Right, topY), new PointF(x2, topY), new PointF(x2, bounds.Y), new PointF(x1, bounds.Y) };
            // Shadow first, then background, then border, so each layer paints over the one before
            // it.
            drawer.DrawPolygonShadow(Style, pointList,this.bounds);
            drawer.DrawPolygonBackground(Style, pointList, this.bounds);
            drawer.DrawPolygonBorder(Style, pointList, this.bounds);
        }

        /// <summary>
        /// Draws the up arrow.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Drawing parameters.</param>
        private void DrawUpArrow(DiagramDrawer drawer, DrawingParameters param)
        {
            float x1 = bounds.X + bounds.Width / 4f;
            float x2 = bounds.X + bounds.Width / 4f * 3f;
            float middleX = bounds.X + bounds.Width / 2f;
            // Mirror of the down arrow: the head occupies the top quarter and the tip sits at the
            // top centre.
            float topY = bounds.Y + bounds.Height / 4f;

            var pointList = new PointF[] { new PointF(x1, bounds.Bottom), new PointF(x1, topY), new PointF(bounds.X, topY), new PointF(middleX, bounds.Y), new PointF(bounds.Right, topY), new PointF(x2, topY), new PointF(x2, bounds.Bottom), new PointF(x1, bounds.Bottom) };
            drawer.DrawPolygonShadow(Style, pointList, this.bounds);
            drawer.DrawPolygonBackground(Style, pointList, this.bounds);
            drawer.DrawPolygonBorder(Style, pointList, this.bounds);
        }

        /// <summary>
        /// Draws the right arrow.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Drawing parameters.</param>
        private void DrawRightArrow(DiagramDrawer drawer, DrawingParameters param)
        {
            float y1 = bounds.Y + bounds.Height / 4f;
            float y2 = bounds.Y + bounds.Height / 4f * 3f;
            float middleY = bounds.Y + bounds.Height / 2f;
            // The shaft runs from the left edge to three quarters of the width; the head fills the
            // last quarter. For width 100 the head starts at x 75 and its tip is at the right
            // edge, vertically centred.
            float rightX = bounds.X + bounds.Width / 4f * 3f;

            var pointList = new PointF[] { new PointF(bounds.X, y1), new PointF(rightX, y1), new PointF(rightX, bounds.Y), new PointF(bounds.Right, middleY), new PointF(rightX, bounds.Bottom), new PointF(rightX, y2), new PointF(bounds.X, y2), new PointF(bounds.X, y1) };
            drawer.DrawPolygonShadow(Style, pointList, this.bounds);
            drawer.DrawPolygonBackground(Style, pointList, this.bounds);
            drawer.DrawPolygonBorder(Style, pointList, this.bounds);
        }

        /// <summary>
        /// Draws the left arrow.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Drawing parameters.</param>
        private void DrawLeftArrow(DiagramDrawer drawer, DrawingParameters param)
        {
            float y1 = bounds.Y + bounds.Height / 4f;
            float y2 = bounds.Y + bounds.Height / 4f * 3f;
            float middleY = bounds.Y + bounds.Height / 2f;
            // Mirror of the right arrow: the head fills the first quarter of the width and points
            // to the left edge.
            float leftX = bounds.X + bounds.Width / 4f;

            var pointList = new PointF[] { new PointF(bounds.Right, y1), new PointF(leftX, y1), new PointF(leftX, bounds.Y), new PointF(bounds.X, middleY), new PointF(leftX, bounds.Bottom), new PointF(leftX, y2), new PointF(bounds.Right, y2), new PointF(bounds.Right, y1) };
            drawer.DrawPolygonShadow(Style, pointList, this.bounds);
            drawer.DrawPolygonBackground(Style, pointList, this.bounds);
            drawer.DrawPolygonBorder(Style, pointList, this.bounds);
        }

        /// <summary>
        /// Save the item details.  This is implemented by the derived classes
        /// for any special item-specific handling that needs to be done.
        /// </summary>
        /// <param name="xw">The xml writer to use.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            // Only the shape type is written here; LoadItemDetails reads it back from the same
            // element and attribute names.
            xw.WriteStartElement("drawing-shape");
            xw.WriteAttributeString("type", this.ShapeType.ToString());
            xw.WriteEndElement();

            // The style is written after the shape element.
            SimXmlWriter.SaveStyle(xw, ModelElement);
        }

        /// <summary>
        /// Load concrete only item.
        /// </summary>
        /// <param name="elem">Element to load the item from.</param>
        /// <param name="id">Id of the item.</param>
        /// <returns>Loaded item.</returns>
        public static SimpleShape LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            // The shape type is not read here; it is always Rectangle until LoadItemDetails sets
            // it.
            SimpleShape shape = new SimpleShape(project, ShapeType.Rectangle, id, "");
            return shape;
        }

        /// <summary>
        /// Loads the item details.  This is implemented by the derived classes
        /// for any special item-specific detail handling that needs to be done.
        /// </summary>
        /// <param name="xElem">The XmlNode from which item data can be read.</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            // Expects a drawing-shape child element; a missing element fails on the attribute
            // lookup.
            XElement nodeDrawingShape = xElem.Element("drawing-shape");
            this.ShapeType = GetShapeType(XmlUtils.GetValue(nodeDrawingShape.Attribute("type")));
        }

        /// <summary>
        /// Matches the saved name against the first seven enum values in order; an unknown or empty
        /// name falls back to Rectangle.
        /// </summary>
        private ShapeType GetShapeType(string value)
        {
            for (int i = 0; i < 7; i++)
            {
                if (((ShapeType)i).ToString() == value)
                    return (ShapeType)i;
            }
            return ShapeType.Rectangle;
        }


        /// <summary>
        /// Sets the detail from xml element.
        /// </summary>
        /// <param name="elem">The elem.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
