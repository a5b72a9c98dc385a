/*
 * A free drawing line defined by two end points, with bounds always derived from them. Dragging
 * works from a LocationSizeMemento captured at drag start: GetGripTypeAt picks which end is
 * grabbed, or the whole line, and DoInternalGripAction moves that part by the mouse offset from
 * the saved state, snapping through the grid settings. The same memento form is used to undo
 * bounds commands, and the ends are saved to and loaded from a drawing-line XML element.
 */
using System;
using ElleRen.Core.DiagramRendering.Grips;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Utils;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [Serializable]
    public class LineItem : DrawingItem
    {
        /// <summary>
        /// Start point of the line.
        /// </summary>
        PointF startPoint;
        /// <summary>
        /// End point of the line.
        /// </summary>
        PointF endPoint;
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public override string TypeName
        {
            get { return "drawing-line"; }
        }
        /// <summary>
        /// Gets/sets start point of the line.
        /// </summary>
        /// <value>The start point.</value>
        public PointF StartPoint
        {
            get { return this.startPoint; }
            set 
            { 
                this.startPoint = value;
                // Every change of an end recomputes Bounds, so the box never lags behind the
                // points.
                UpdateBounds();
            }
        }
        /// <summary>
        /// Gets/sets end point of the line.
        /// </summary>
        /// <value>The end point.</value>
        public PointF EndPoint
        {
            get { return this.endPoint; }
            set 
            { 
                this.endPoint = value;
                UpdateBounds();
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LineItem"/> class.
        /// </summary>
        protected LineItem()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LineItem"/> class.
        /// </summary>
        public LineItem(Project project, string uid, string name)
            :base(project, uid, name)
        {
        }

        #region Abstract Implementation...

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Only the style's border pen is used; the line has no fill or shadow.
            drawer.DrawLine(this.Style.BorderPen, this.startPoint, this.endPoint);
        }
        public override ItemGrip GetGripTypeAt(System.Drawing.Point location)
        {
            // The grab radius is 6 units, and the start is tested first, so when both ends are
            // within reach the start wins. Anywhere else returns the move grip, which moves the
            // whole line.
            if (MathUtils.GetPointDistance(location, this.startPoint) < 6.0)
            {
                return new ItemGrip(GripType.StartPointMove);
            }
            if (MathUtils.GetPointDistance(location, this.endPoint) < 6.0)
            {
                return new ItemGrip(GripType.EndPointMove);
            }
            return ItemGrip.MoveGrip;
        }
        protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // Grip types not listed leave the line unchanged, and the grip is returned as given.
            switch (grip.Type)
            {
                case GripType.StartPointMove:
                    MoveStartPoint(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.EndPointMove:
                    MoveEndPoint(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.Point:
                    MovePoint(grip.PointIndex, startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.Move:
                    MoveAllPoints(startLocation, endLocation, savedLSState, gridSettings);
                    break;
            }
            return grip;
        }
        private void MoveAllPoints(PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            // Offsets are added to the ends saved at drag start, not to the current ends, so
            // calling this on every mouse move does not pile up movement. A drag from (100,100) to
            // (115,92) puts a saved start of (10,20) at (25,12) before snapping.
            float distX = endLocation.X - startLocation.X;
            float distY = endLocation.Y - startLocation.Y;

            StartPoint = gridSettings.Apply(new PointF(
                savedLSState.StartPoint.X + distX, savedLSState.StartPoint.Y + distY));
            EndPoint = gridSettings.Apply(new PointF(
                savedLSState.EndPoint.X + distX, savedLSState.EndPoint.Y + distY));
        }
        private void MovePoint(int index, PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
        }
        private void MoveStartPoint(PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            // Only the start moves; the end keeps its current value.
            StartPoint = gridSettings.Apply(new PointF(
                savedLSState.StartPoint.X + (endLocation.X - startLocation.X), 
                savedLSState.StartPoint.Y + (endLocation.Y - startLocation.Y)));
        }
        private void MoveEndPoint(PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            EndPoint = gridSettings.Apply(new PointF(
                savedLSState.EndPoint.X + (endLocation.X - startLocation.X),
                savedLSState.EndPoint.Y + (endLocation.Y - startLocation.Y)));
        }
        private void UpdateBounds()
        {
            float xMin = Math.Min(this.startPoint.X, this.endPoint.X);
            float yMin = Math.Min(this.startPoint.Y, this.endPoint.Y);
            float xMax = Math.Max(this.startPoint.X, this.endPoint.X);
            float yMax = Math.Max(this.startPoint.Y, this.endPoint.Y);
            // One is added to each side so that a zero-length or axis-parallel line still gets a
            // non-empty box: start (10,20) and end (4,30) give X 4, Y 20, width 7 and height 11.
            this.Bounds = new RectangleF(xMin, yMin, xMax - xMin + 1, yMax - yMin + 1);
        }

        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            // Taken before a drag; the move handlers read StartPoint and EndPoint from it.
            return new LocationSizeMemento(Bounds, StartPoint, EndPoint);
        }

        public override void SetMemento(Memento memento)
        {
            base.SetMemento(memento);
            // The ends are written to the fields, not the properties, so Bounds is not recomputed
            // from them here.
            LocationSizeMemento m = memento as LocationSizeMemento;
            if (m != null)
            {
                this.startPoint = m.StartPoint;
                this.endPoint = m.EndPoint;
            }
        }

        public override Memento GetMementoFor(Command command)
        {
            // Commands marked IBoundsCommand, such as MakeSameCommand, get the ends saved too, so
            // undo restores the line and not only its box.
            if (command is IBoundsCommand)
            {
                return new LocationSizeMemento(this.Bounds, this.startPoint, this.endPoint);
            }
            return base.GetMementoFor(command);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("drawing-line");
            // Both ends are written as attributes, and the style is written after the closed
            // element.
            xw.WriteAttributeString("start-point", SimXmlWriter.PointToString(StartPoint));
            xw.WriteAttributeString("end-point", SimXmlWriter.PointToString(EndPoint));
            xw.WriteEndElement();
            SimXmlWriter.SaveStyle(xw, ModelElement);
        }

        public static LineItem LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            // Only creates the item; the XML element is not read here, and the ends come from
            // LoadItemDetails.
            LineItem diagram = new LineItem(project, String.Empty, id);
            return diagram;
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            // Expects the drawing-line child written by SaveDetails; going through the properties
            // recomputes Bounds after each end is set.
            XElement elem = xElem.Element("drawing-line");
            this.StartPoint = SimXmlReader.PointFromString(XmlUtils.GetValue(
                elem.Attribute("start-point")));
            this.EndPoint = SimXmlReader.PointFromString(XmlUtils.GetValue(
                elem.Attribute("end-point")));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
