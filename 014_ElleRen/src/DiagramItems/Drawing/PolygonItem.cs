/*
 * Drawing item for a freehand polygon. It keeps the current points, which are used for drawing and
 * saving, plus a snapshot of the points and of their bounding box as they were last set. When the
 * item's bounds change, the current points are rebuilt from the snapshot, offset and stretched by
 * the difference between the new bounds and the snapshot bounds. Each resize therefore starts from
 * the snapshot, not from the last result. Points are saved as x/y attributes in invariant number
 * format and are read back one at a time through the Points setter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using System.Xml;

#pragma warning disable 1591
using ElleRen.Core.Projecting;
using ElleRen.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing
{
    public class PolygonItem : DrawingItem
    {
        /// <summary>
        /// Bounding box of originalPoints, used as the reference rectangle for every later offset
        /// and stretch.
        /// </summary>
        private RectangleF originalBounds;

        public RectangleF OriginalBounds
        {
            get { return originalBounds; }
            set { originalBounds = value; }
        }

        private PointF[] originalPoints;

        public PointF[] OriginalPoints
        {
            get { return originalPoints; }
            set { originalPoints = value; }
        }
        public override string TypeName
        {
            get { return "drawing-polygon"; }
        }
        private PointF[] points;

        public PointF[] Points
        {
            get { return points; }
            set
            {
                points = value;
                // ToArray makes a new array, so later changes to the caller's array do not reach
                // the snapshot.
                originalPoints = points.ToArray();
                originalBounds = DrawingUtils.GetBoundsOfPoints(originalPoints);
            }
        }

        protected PolygonItem() { }

        public PolygonItem(Project project, string uid, string name) : base(project, uid, name) { }

        public PolygonItem(Project project, Stroke stroke, string uid, string name) : base(project, uid, name)
        {
            originalPoints = stroke.Points.ToArray();
            originalBounds = DrawingUtils.GetBoundsOfPoints(originalPoints);
            // The current points and the snapshot are two separate copies of the stroke's points.
            points = stroke.Points.ToArray();
            bounds = stroke.GetBounds();
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Shadow, background and border are drawn in this order, so each later layer paints
            // over the earlier ones.
            drawer.DrawPolygonShadow(Style, points, bounds);
            drawer.DrawPolygonBackground(Style, points, bounds);
            drawer.DrawPolygonBorder(Style, points, bounds);
        }
        public override void SetDefaultSize()
        {
        }
        public override void OnBoundsChanged(RectangleF previousBounds)
        {
            base.OnBoundsChanged(previousBounds);
            // An item made without points keeps points null, and bounds changes then update only
            // the base state.
            if(points !=null) {
                // Example: snapshot bounds (0,0,10,10) and new bounds (5,5,20,10) give an offset
                // of (5,5) and a size difference of (10,0).
                var offset = new PointF(bounds.X-originalBounds.X, bounds.Y-originalBounds.Y);
                var newsize = new SizeF(bounds.Width-originalBounds.Width, bounds.Height-originalBounds.Height);
                // Points are rebuilt only when the new bounds are non-empty and the sum of each
                // new side and its difference is not exactly zero. Otherwise the previous points
                // are kept.
                if (bounds.Width > 0 && bounds.Height > 0 && (bounds.Width + newsize.Width) != 0 && (bounds.Height + newsize.Height) != 0)
                    points = DrawingUtils.OffsetAndInflatePoints(originalPoints, offset, newsize, originalBounds);
            }
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("drawing-polygon");
            xw.WriteStartElement("points");
            foreach (var point in this.Points)
            {
                xw.WriteStartElement("point");
                // The invariant format matches the parsing in LoadItemDetails, so the decimal
                // separator survives a save and load.
                xw.WriteAttributeString("x", point.X.ToString(SimXmlWriter.invariantNumberFormat));
                xw.WriteAttributeString("y", point.Y.ToString(SimXmlWriter.invariantNumberFormat));
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
            SimXmlWriter.SaveStyle(xw, ModelElement);
        }
        public static PolygonItem LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            // Returns an item with no points and an empty name.
            var item = new PolygonItem(project, id, "");
            return item;
        }
        public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            var elem = xElem.Element("drawing-polygon");
            IEnumerable<XElement> points = elem.Element("points").Elements("point");
            foreach (XElement pt in points)
            {
                float x = float.Parse(XmlUtils.GetValue(pt.Attribute("x")), ProjectXml.SimXmlReader.invariantNumberFormat);
                float y = float.Parse(XmlUtils.GetValue(pt.Attribute("y")), ProjectXml.SimXmlReader.invariantNumberFormat);
                var point = new PointF(x, y);
                // If Points already holds values, the loaded points are added after them.
                List<PointF> ps = Points == null ? new List<PointF>() : Points.ToList();
                ps.Add(point);
                // Goes through the setter, so the snapshot and its bounds are rebuilt after each
                // point. After the loop they describe the full list.
                this.Points = ps.ToArray();
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
#pragma warning restore 1591
