using System;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering.Grips;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;

using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// A sequence-diagram message drawn between two activation bars; the kind of arrow and the
    /// label come from the wrapped UmlSequenceAction.
    /// </summary>
    [Serializable]
    public class ConcreteUmlSequenceAction : ConcreteDiagramElement<UmlSequenceAction>, IDisposable
    {
        /// <summary>
        /// Either bar may be a placeholder after loading, holding only a Uid until BindToEntities
        /// swaps in the real bar from the diagram.
        /// </summary>
        ConcreteUmlActivationBar fromActivationBar;
        ConcreteUmlActivationBar toActivationBar;
        PointF startPoint;
        PointF endPoint;
        /// <summary>
        /// Vertical offsets relative to the owning activation bar's top, not absolute diagram
        /// coordinates; both are clamped to zero or more.
        /// </summary>
        int startPosition;
        int endPosition;
        RectangleF messageBounds;

        public override string TypeName
        {
            get
            {
                return "sequence-action";
            }
        }

        public string MessageText
        {
            get
            {
                return ModelElement.MessageText;
            }
            set
            {
                ModelElement.MessageText = value;
            }
        }

        public UmlSequenceActionType ActionType
        {
            get
            {
                return ModelElement.ActionType;
            }
            set
            {
                ModelElement.ActionType = value;
            }
        }

        public ConcreteUmlActivationBar FromActivationBar
        {
            get
            {
                return fromActivationBar;
            }
            // Keeps the bar's AssociatedActions in step with this link: the old bar forgets this
            // action before the new one learns it. Bounds are recomputed only for a real bar,
            // since a placeholder has no usable geometry.
            set
            {
                if (fromActivationBar != null)
                {
                    fromActivationBar.RemoveAssociatedAction(this);
                }
                if (value != null)
                {
                    value.AddAssociatedAction(this);
                }
                fromActivationBar = value;
                if (value != null && !fromActivationBar.IsPlaceholder)
                {
                    UpdateBounds();
                }
            }
        }
        public ConcreteUmlActivationBar ToActivationBar
        {
            get
            {
                return toActivationBar;
            }
            // Same bookkeeping as FromActivationBar, for the target bar.
            set
            {
                if (toActivationBar != null)
                {
                    toActivationBar.RemoveAssociatedAction(this);
                }
                if (value != null)
                {
                    value.AddAssociatedAction(this);
                }
                toActivationBar = value;
                if (value != null && !toActivationBar.IsPlaceholder)
                {
                    UpdateBounds();
                }
            }
        }
        public PointF StartPoint
        {
            get
            {
                return startPoint;
            }
            set
            {
                startPoint = value;
            }
        }
        public PointF EndPoint
        {
            get
            {
                return endPoint;
            }
            set
            {
                endPoint = value;
            }
        }
        public int StartPosition
        {
            get
            {
                return startPosition;
            }
            // Negative values are clamped to 0, so an offset never sits above the bar's top; for
            // example, -12 is stored as 0.
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                startPosition = value;
                UpdateBounds();
            }
        }
        public int EndPosition
        {
            get
            {
                return endPosition;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                endPosition = value;
                UpdateBounds();
            }
        }

        protected ConcreteUmlSequenceAction()
            : base()
        {
        }

        public ConcreteUmlSequenceAction(UmlSequenceAction action)
            : base(action)
        {

        }
        public ConcreteUmlSequenceAction(UmlSequenceAction action, RectangleF bounds)
            : base(action, bounds)
        {
        }

        /// <summary>
        /// Detaches this action from both bars so they stop holding a reference to it.
        /// </summary>
        public void Dispose()
        {
            if (FromActivationBar != null)
            {
                FromActivationBar.RemoveAssociatedAction(this);
            }
            if (ToActivationBar != null)
            {
                ToActivationBar.RemoveAssociatedAction(this);
            }
        }

        public void SetSettings()
        {
        }
        /// <summary>
        /// Hit-tests within 6 pixels of either end, measured at the bar's horizontal centre and the
        /// raw position value. Anywhere else the whole message moves, and with a missing bar
        /// nothing can be grabbed.
        /// </summary>
        public override ItemGrip GetGripTypeAt(Point location)
        {
            if (fromActivationBar != null && toActivationBar != null)
            {
                Point fromActivationPoint = new Point((int)(fromActivationBar.Bounds.X + fromActivationBar.Bounds.Width / 2.0f), startPosition);
                Point toActivationPoint = new Point((int)(toActivationBar.Bounds.X + toActivationBar.Bounds.Width / 2.0f), endPosition);
                if (MathUtils.GetPointDistance(location, fromActivationPoint) < 6)
                {
                    return new ItemGrip(GripType.StartPointMove);
                }
                else if (MathUtils.GetPointDistance(location, toActivationPoint) < 6)
                {
                    return new ItemGrip(GripType.EndPointMove);
                }
                else
                {
                    return ItemGrip.MoveGrip;
                }
            }
            return ItemGrip.NoneGrip;
        }
        /// <summary>
        /// Stores both positions so a drag can be computed from the values at drag start rather
        /// than accumulating per-move deltas.
        /// </summary>
        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            return new LocationSizeMemento(startPosition, endPosition);
        }
        public override ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            if (grip.Type == GripType.Move)
            {
                MovePosition(startLocation, endLocation, savedLSState, gridSettings);
            }
            return grip;
        }

        /// <summary>
        /// Both positions shift by the same snapped vertical delta from the saved state. For
        /// example, saved 40 and 60 with a drag of +15 (unsnapped) give 55 and 75.
        /// </summary>
        void MovePosition(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            StartPoint = gridSettings.Apply(endLocation);
            StartPosition = gridSettings.Apply(new Point(0, (int)savedLSState.Position + (endLocation.Y - startLocation.Y))).Y;
            EndPosition = gridSettings.Apply(new Point(0, (int)savedLSState.Position2 + (endLocation.Y - startLocation.Y))).Y;
        }
        public void UpdateBounds()
        {
            // With either bar missing or still a placeholder, the bounds are emptied so the item
            // has no extent until it is bound.
            if (fromActivationBar == null || toActivationBar == null || fromActivationBar.IsPlaceholder || ToActivationBar.IsPlaceholder)
            {
                Bounds = RectangleF.Empty;
                return;
            }
            int fromX = (int)(fromActivationBar.Bounds.X + fromActivationBar.Bounds.Width / 2);
            int toX = (int)(toActivationBar.Bounds.X + toActivationBar.Bounds.Width / 2);
            int minX = Math.Min(fromX, toX);
            int maxX = Math.Max(fromX, toX);
            Bounds = new RectangleF(minX, startPosition - 5 + fromActivationBar.Bounds.Y,
                maxX - minX, 10);
            
            // The lifelines are asked to relayout their bars, which may move bar bounds, so the
            // rectangle is rebuilt afterwards from the updated geometry.
            if (fromActivationBar.Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)fromActivationBar.Container).UpdateActivationBars();
            }
            if (toActivationBar.Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)toActivationBar.Container).UpdateActivationBars();
            }
            //if activations bars belong to the same lifeline then extend rectangle to the right
            if (fromActivationBar.Container != ToActivationBar.Container)
            {
                Bounds = new RectangleF(minX, startPosition - 5 + fromActivationBar.Bounds.Y,
                   maxX - minX + 1, 10);
            }
            else
            {
                // A self-message loops out to 50 px right of the bars. Its rectangle spans from
                // the higher bar's top plus the start offset down to the lower bar's top, plus 10
                // px.
                float maxXRight = Math.Max(fromActivationBar.Bounds.Right + 50, toActivationBar.Bounds.Right + 50);
                float minSY = startPosition - 5 + Math.Min(fromActivationBar.Bounds.Y, toActivationBar.Bounds.Y);
                Bounds = new RectangleF(minX, minSY,
                   maxXRight - minX, Math.Abs(Math.Max(fromActivationBar.Bounds.Y, toActivationBar.Bounds.Y) - minSY) + 10);
            }
        }
        /// <summary>
        /// Call this after loading, once all items exist, to replace placeholder bars by Uid
        /// lookup. Both bars must be non-null here.
        /// </summary>
        public void BindToEntities(Diagram diagram)
        {
            if (FromActivationBar.IsPlaceholder)
            {
                FromActivationBar = (ConcreteUmlActivationBar)diagram.GetElement(FromActivationBar.Uid);
            }
            if (ToActivationBar.IsPlaceholder)
            {
                ToActivationBar = (ConcreteUmlActivationBar)diagram.GetElement(ToActivationBar.Uid);
            }
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();
            fromActivationBar.RemoveAssociatedAction(this);
            toActivationBar.RemoveAssociatedAction(this);
        }

        /// <summary>
        /// Restores the two-way bar links that RemoveFromParent broke, for undo and redo of
        /// deletion.
        /// </summary>
        public override void AddToParent()
        {
            base.AddToParent();
            fromActivationBar.AddAssociatedAction(this);
            toActivationBar.AddAssociatedAction(this);
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (FromActivationBar == null)
            {
                return;
            }
            PointF drawFromPoint = PointF.Empty;
            PointF drawToPoint = PointF.Empty;
            // With no target bar, the arrow runs from the source bar's right edge to the free
            // EndPoint.
            if (ToActivationBar == null)
            {
                drawFromPoint = new Point((int)FromActivationBar.Bounds.Right,
                    StartPosition + (int)FromActivationBar.Bounds.Y);
                drawToPoint = EndPoint;
            }
            else if (fromActivationBar.Container == toActivationBar.Container)
            {
                drawFromPoint = new Point((int)FromActivationBar.Bounds.Right,
                  StartPosition + (int)FromActivationBar.Bounds.Y);
                drawToPoint = new Point((int)ToActivationBar.Bounds.Right,
                    (int)ToActivationBar.Bounds.Y);
            }
            else
            {
                // Between different lifelines the arrow leaves the side facing the target and
                // stays horizontal at the start height. If both bars share the same X, both points
                // stay empty.
                if (FromActivationBar.Bounds.X < ToActivationBar.Bounds.X)
                {
                    drawFromPoint = new Point((int)FromActivationBar.Bounds.Right,
                    StartPosition + (int)FromActivationBar.Bounds.Y);
                    drawToPoint = new Point((int)ToActivationBar.Bounds.X,
                       (int)ToActivationBar.Bounds.Y);
                    drawToPoint.Y = drawFromPoint.Y;
                }
                else if (FromActivationBar.Bounds.X > ToActivationBar.Bounds.X)
                {
                    drawFromPoint = new Point((int)FromActivationBar.Bounds.X,
                           StartPosition + (int)FromActivationBar.Bounds.Y);
                    drawToPoint = new Point((int)ToActivationBar.Bounds.Right,
                        (int)ToActivationBar.Bounds.Y);
                    drawToPoint.Y = drawFromPoint.Y;
                }
            }
            switch (ActionType)
            {
                case UmlSequenceActionType.Call:
                    DrawSequenceCall(drawer, drawFromPoint, drawToPoint);
                    break;
                case UmlSequenceActionType.Reply:
                    DrawSequenceReturn(drawer, drawFromPoint, drawToPoint);
                    break;
                case UmlSequenceActionType.Send:
                    DrawSequenceSend(drawer, drawFromPoint, drawToPoint);        
                    break;
            }
            DrawSequenceActionMessage(drawer, new Line(drawFromPoint, drawToPoint));
        }

        void DrawSequenceSend(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
        {
            Line rotatedLine;
            // A self-message ends heading left into the bar, so the arrowhead is built from a
            // horizontal line pointing right from the end point instead of back toward the start.
            if (FromActivationBar.Container == ToActivationBar.Container)
            {
                rotatedLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
            }
            else
            {
                rotatedLine = new Line(endPoint, startPoint);
            }
            PointF rotatedPoint1= DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, -25);
            PointF rotatedPoint2 = DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, 25);
            using (Pen tmpPen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                tmpPen.DashStyle = DashStyle.Solid;
                DrawActionLine(drawer, tmpPen, startPoint, endPoint);
            }
            drawer.DrawLine(Style.BorderPen, endPoint, rotatedPoint1);
            drawer.DrawLine(Style.BorderPen, endPoint, rotatedPoint2);
        }
        void DrawActionLine(DiagramDrawer drawer, Pen pen, PointF startPoint, PointF endPoint)
        {
            if (fromActivationBar.Container == toActivationBar.Container)
            {
                // The loop uses EndPoint, the stored property, not the endPoint parameter.
                float pol = Math.Max(startPoint.X + 50, EndPoint.X + 50);
                drawer.DrawLine(pen, startPoint, new PointF(pol,
                    startPoint.Y));
                drawer.DrawLine(pen, new PointF(pol,
                    startPoint.Y), new PointF(pol, endPoint.Y));
                drawer.DrawLine(pen, new PointF(pol,
                    endPoint.Y), endPoint);
            }
            else
            {
                drawer.DrawLine(pen, startPoint, endPoint);
            }
        }
        void DrawSequenceActionMessage(DiagramDrawer drawer, Line line)
        {
            if (FromActivationBar.Container == ToActivationBar.Container)
            {
                StringFormat format = new StringFormat
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center
                };
                // messageBounds also drives GetFieldAt, so the editable label area follows the
                // last drawn position.
                messageBounds = new RectangleF(line.X1, line.Y1 - 20, 200, 20);
                drawer.DrawString(MessageText, Style.TextFont, Style.TextStyle.Brush, messageBounds,  format);
            }
            else
            {
                StringFormat format = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                messageBounds = new RectangleF(Math.Min(line.X1, line.X2), line.Y1 - 20,
                    Math.Abs(line.X2 - line.X1), 20);
                drawer.DrawString(MessageText, Style.TextFont, Style.TextStyle.Brush,messageBounds, format);
            }
        }

        void DrawSequenceCall(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
        {
            Line rotatedLine;
            if (FromActivationBar.Container == ToActivationBar.Container)
            {
                rotatedLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
            }
            else
            {
                rotatedLine = new Line(endPoint, startPoint);
            }
            PointF rotatedPoint1 = DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, -25);
            PointF rotatedPoint2 = DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, 25);
            using (Pen tmpPen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                tmpPen.DashStyle = DashStyle.Solid;
                DrawActionLine(drawer, tmpPen, startPoint, endPoint);
            }
            // A Call gets a filled head, while Send and Return get open two-line heads. Return
            // also uses a 5-on 4-off dash.
            drawer.FillPolygon(new SolidBrush(Style.Border.BorderColor), new PointF[] { endPoint, rotatedPoint1, rotatedPoint2 });
       }

        void DrawSequenceReturn(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
        {
            Line rotatedLine;
            if (FromActivationBar.Container == ToActivationBar.Container)
            {
                rotatedLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
            }
            else
            {
                rotatedLine = new Line(endPoint, startPoint);
            }
            PointF rotatedPoint1 = DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, -25);
            PointF rotatedPoint2 = DrawingUtils.MoveAndRotatePoint(rotatedLine, 20, 25);
            using (Pen tmpPen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                tmpPen.DashStyle = DashStyle.Custom;
                tmpPen.DashPattern = new float[] { 5, 4 };
                DrawActionLine(drawer, tmpPen, startPoint, endPoint);
            }
            drawer.DrawLine(Style.BorderPen, endPoint, rotatedPoint1);
            drawer.DrawLine(Style.BorderPen, endPoint, rotatedPoint2);
        }

        /// <summary>
        /// Only the bar Uids are written. Loading turns them back into placeholders that
        /// BindToEntities resolves.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("sequence-action");
            if (fromActivationBar != null)
            {
                xw.WriteAttributeString("from", fromActivationBar.Uid);
            }
            if (toActivationBar != null)
            {
                xw.WriteAttributeString("to", toActivationBar.Uid);
            }
            xw.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            var seqA = elem.Element("sequence-action");

            // A missing attribute yields a placeholder whose Uid is whatever GetValue returns for
            // it.
            FromActivationBar = new ConcreteUmlActivationBar(
                new UmlActivationBar(null, "", XmlUtils.GetValue(seqA.Attribute("from")))) { IsPlaceholder = true };
            ToActivationBar = new ConcreteUmlActivationBar(
                new UmlActivationBar(null, "", XmlUtils.GetValue(seqA.Attribute("to")))) { IsPlaceholder = true };
        }
        protected override void LoadLayout(System.Xml.Linq.XElement elem)
        {
            int position = int.Parse(XmlUtils.GetValue(elem.Attribute("position")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float x1 = float.Parse(XmlUtils.GetValue(elem.Attribute("x1")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float y1 = float.Parse(XmlUtils.GetValue(elem.Attribute("y1")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float x2 = float.Parse(XmlUtils.GetValue(elem.Attribute("x2")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float y2 = float.Parse(XmlUtils.GetValue(elem.Attribute("y2")), ProjectXml.SimXmlReader.invariantNumberFormat);

            StartPoint = new Point((int)x1, (int)y1);
            EndPoint = new Point((int)x2, (int)y2);
            StartPosition = position;
            // Layouts without "ax" keep the bounds set by the StartPosition setter above.
            // Otherwise the saved rectangle overrides them.
            if (XmlUtils.GetValue(elem.Attribute("ax")) != null)
            {
                float ax = float.Parse(XmlUtils.GetValue(elem.Attribute("ax")), ProjectXml.SimXmlReader.invariantNumberFormat);
                float ay = float.Parse(XmlUtils.GetValue(elem.Attribute("ay")), ProjectXml.SimXmlReader.invariantNumberFormat);
                float awidth = float.Parse(XmlUtils.GetValue(elem.Attribute("awidth")), ProjectXml.SimXmlReader.invariantNumberFormat);
                float aheight = float.Parse(XmlUtils.GetValue(elem.Attribute("aheight")), ProjectXml.SimXmlReader.invariantNumberFormat);
                Bounds = new RectangleF(ax, ay, awidth, aheight);
            }
            float x = float.Parse(XmlUtils.GetValue(elem.Attribute("x")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float y = float.Parse(XmlUtils.GetValue(elem.Attribute("y")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float width = float.Parse(XmlUtils.GetValue(elem.Attribute("width")), ProjectXml.SimXmlReader.invariantNumberFormat);
            float height = float.Parse(XmlUtils.GetValue(elem.Attribute("height")), ProjectXml.SimXmlReader.invariantNumberFormat);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }
        public override bool SaveLayout(XmlTextWriter xw)
        {
            xw.WriteStartElement("layout");
            xw.WriteAttributeString("position", StartPosition.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("x1", StartPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("y1", StartPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("x2", EndPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("y2", EndPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("ax", Bounds.X.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("ay", Bounds.Y.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("awidth", Bounds.Width.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("aheight", Bounds.Height.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("x", PreferredBounds.X.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("y", PreferredBounds.Y.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("width", PreferredBounds.Width.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteAttributeString("height", PreferredBounds.Height.ToString(SimXmlWriter.invariantNumberFormat));
            xw.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Returns null unless the point lies in the label area from the last Draw; before any draw
        /// this is the empty rectangle.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (messageBounds.Contains(location))
            {
                return new DiagramNavigableField(this, null, "message", MessageText,
                     Rectangle.Round(messageBounds));
            }
            return null;
        }
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            switch (field.Name)
            {
                case "message":
                    MessageText = newValue;
                    return true;
            }
            return false;
        }
    }
}
