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
    /// A sequence-diagram message: a relation between two message ends (activation bars,
    /// lifelines, destructions ...); the kind of arrow and the label come from the wrapped
    /// UmlSequenceAction. The ends keep a list of the messages attached to them.
    /// </summary>
    [Serializable]
    public class ConcreteUmlSequenceAction : ConcreteRelation, IDisposable
    {
        /// <summary>
        /// The ends that hold this message in their AssociatedActions, so that the message leaves
        /// the old end's list when an end changes.
        /// </summary>
        IConcreteSequenceActionEnd registeredFromItem;
        IConcreteSequenceActionEnd registeredToItem;
        RectangleF messageBounds;

        public override string TypeName
        {
            get
            {
                return "sequence-action";
            }
        }

        public new UmlSequenceAction ModelElement
        {
            get { return (UmlSequenceAction)base.ModelElement; }
            set { base.ModelElement = value; }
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

        public string MessageNumber
        {
            get { return ModelElement.MessageNumber; }
            set { ModelElement.MessageNumber = value; }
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

        /// <summary>
        /// The message end at the start; the relation's start element seen as a message end.
        /// </summary>
        public new IConcreteSequenceActionEnd FromItem
        {
            get { return base.FromItem as IConcreteSequenceActionEnd; }
            set { base.FromItem = value; }
        }

        public new IConcreteSequenceActionEnd ToItem
        {
            get { return base.ToItem as IConcreteSequenceActionEnd; }
            set { base.ToItem = value; }
        }

        /// <summary>
        /// A self-message leaves the right side of its end and loops back to it lower down.
        /// </summary>
        public bool IsSelfMessage { get; set; }

        /// <summary>
        /// Only a self-message has a width of its own (how far its loop reaches); the others run
        /// from one lifeline to another.
        /// </summary>
        public bool HasCustomizableWidth() => IsSelfMessage;

        protected ConcreteUmlSequenceAction()
            : base()
        {
        }

        public ConcreteUmlSequenceAction(UmlSequenceAction action)
            : base(action)
        {

        }

        /// <summary>
        /// A message created in given bounds runs across them at their top.
        /// </summary>
        public ConcreteUmlSequenceAction(UmlSequenceAction action, RectangleF bounds)
            : base(action)
        {
            if (!bounds.IsEmpty)
            {
                SetStartAndEndPoint(new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right, bounds.Top + GetEndPointVerticalOffset()));
            }
        }

        /// <summary>
        /// Detaches this action from both ends so they stop holding a reference to it.
        /// </summary>
        public void Dispose()
        {
            if (FromItem != null)
            {
                FromItem.RemoveAssociatedAction(this);
            }
            if (ToItem != null)
            {
                ToItem.RemoveAssociatedAction(this);
            }
        }

        public void SetSettings()
        {
        }

        /// <summary>
        /// Keeps the ends' AssociatedActions in step with this link: the old end forgets this
        /// action before the new one learns it. The model's end follows.
        /// </summary>
        protected override void OnFromItemChanged()
        {
            registeredFromItem?.RemoveAssociatedAction(this);
            registeredFromItem = FromItem;
            registeredFromItem?.AddAssociatedAction(this);
            if (ModelElement != null)
            {
                ModelElement.FromItem = registeredFromItem?.ActionModelItem;
            }
            base.OnFromItemChanged();
        }

        protected override void OnToItemChanged()
        {
            registeredToItem?.RemoveAssociatedAction(this);
            registeredToItem = ToItem;
            registeredToItem?.AddAssociatedAction(this);
            if (ModelElement != null)
            {
                ModelElement.ToItem = registeredToItem?.ActionModelItem;
            }
            base.OnToItemChanged();
        }

        /// <summary>
        /// How far the end lies below the start; a plain message is horizontal.
        /// </summary>
        protected virtual int GetEndPointVerticalOffset()
        {
            return 0;
        }

        /// <summary>
        /// Lays the message out again on its ends: it keeps its height and leaves the side of the
        /// start end that faces the target end; a self-message leaves and re-enters the right side.
        /// </summary>
        public void UpdateActionBounds()
        {
            if (FromItem == null || ToItem == null)
            {
                UpdatePoints();
                return;
            }
            RectangleF from = FromItem.Bounds;
            RectangleF to = ToItem.Bounds;
            float startY = StartPoint.Y;
            float endY = IsSelfMessage ? EndPoint.Y : startY + GetEndPointVerticalOffset();
            float startX, endX;
            if (IsSelfMessage || FromItem == ToItem)
            {
                startX = from.Right;
                endX = to.Right;
            }
            else if (from.X <= to.X)
            {
                startX = from.Right;
                endX = to.Left;
            }
            else
            {
                startX = from.Left;
                endX = to.Right;
            }
            SetEndPointsWithoutEvents(new PointF(startX, startY), new PointF(endX, endY));
        }

        /// <summary>
        /// Takes the ends' perimeter and local positions from the current points, so that later
        /// layouts keep the message where it was placed.
        /// </summary>
        public void FixPerimeterPositions()
        {
            UpdatePoints(true);
        }

        /// <summary>
        /// A self-message's bounds take in the loop to the right of its end.
        /// </summary>
        protected override void UpdateBounds()
        {
            base.UpdateBounds();
            if (IsSelfMessage)
            {
                float loopX = Math.Max(StartPoint.X, EndPoint.X) + 50;
                SetBoundsWithoutRecalculation(RectangleF.Union(Bounds, RectangleF.FromLTRB(
                    Math.Min(StartPoint.X, EndPoint.X), Math.Min(StartPoint.Y, EndPoint.Y), loopX, Math.Max(StartPoint.Y, EndPoint.Y))));
            }
        }

        /// <summary>
        /// Saves both end heights, so a drag can be computed from the values at drag start rather
        /// than accumulating per-move deltas.
        /// </summary>
        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            if (grip?.Type == GripType.Move)
            {
                return new LocationSizeMemento(StartPoint.Y, EndPoint.Y);
            }
            return base.GetLayoutMemento(grip);
        }

        /// <summary>
        /// Moving the message shifts both ends by the same snapped vertical delta from the saved
        /// state; for example, saved 40 and 60 with a drag of +15 give 55 and 75.
        /// </summary>
        protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            if (grip.Type == GripType.Move && FromItem != null && ToItem != null)
            {
                float startY = gridSettings.Apply(new PointF(0, savedLSState.Position + (endLocation.Y - startLocation.Y))).Y;
                float endY = gridSettings.Apply(new PointF(0, savedLSState.Position2 + (endLocation.Y - startLocation.Y))).Y;
                SetEndPointsWithoutEvents(new PointF(StartPoint.X, startY), new PointF(EndPoint.X, endY));
                FixPerimeterPositions();
                return grip;
            }
            ItemGrip result = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
            if (grip.Type == GripType.StartPointMove && !IsSelfMessage)
            {
                EndPoint = new PointF(EndPoint.X, StartPoint.Y + GetEndPointVerticalOffset());
            }
            else if (grip.Type == GripType.EndPointMove && !IsSelfMessage)
            {
                StartPoint = new PointF(StartPoint.X, EndPoint.Y - GetEndPointVerticalOffset());
            }
            return result;
        }

        /// <summary>
        /// Binds the ends after loading, then puts the message back on them.
        /// </summary>
        public override bool BindToEntities(Diagram diagram)
        {
            bool bound = base.BindToEntities(diagram);
            UpdateActionBounds();
            return bound;
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();
            FromItem?.RemoveAssociatedAction(this);
            ToItem?.RemoveAssociatedAction(this);
        }

        /// <summary>
        /// Restores the two-way end links that RemoveFromParent broke, for undo and redo of
        /// deletion.
        /// </summary>
        public override void AddToParent()
        {
            base.AddToParent();
            FromItem?.AddAssociatedAction(this);
            ToItem?.AddAssociatedAction(this);
        }

        public override bool SaveLayoutAttributes(XmlTextWriter xw)
        {
            bool result = base.SaveLayoutAttributes(xw);
            if (IsSelfMessage)
            {
                xw.WriteAttributeString("self-message", "true");
            }
            return result;
        }

        protected override void LoadLayoutData(XElement elem)
        {
            base.LoadLayoutData(elem);
            IsSelfMessage = (string)elem.Attribute("self-message") == "true";
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            if (FromItem == null)
            {
                return;
            }
            // The ends are laid out by UpdateActionBounds: between different lifelines the arrow
            // leaves the side facing the target; a self-message loops out to the right.
            PointF drawFromPoint = StartPoint;
            PointF drawToPoint = EndPoint;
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
            if (IsSelf)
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
            if (IsSelf)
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
            if (IsSelf)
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
            if (IsSelf)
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
            if (IsSelf)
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
        /// A message whose ends are one and the same, or that is marked as a self-message, loops.
        /// </summary>
        bool IsSelf
        {
            get { return IsSelfMessage || (FromItem != null && FromItem == ToItem); }
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        /// <summary>
        /// Returns null unless the point lies in the label area from the last Draw; before any draw
        /// this is the empty rectangle.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (messageBounds.Contains(location))
            {
                return GetNameField();
            }
            return null;
        }

        /// <summary>
        /// A message is named by its text, the label drawn over its line: naming it in place
        /// edits the text.
        /// </summary>
        public override DiagramNavigableField GetNameField()
        {
            return new DiagramNavigableField(this, null, "message", MessageText,
                 Rectangle.Round(messageBounds));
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
