/*
 * Draws a parent-to-child link in a feature model and manages one extra label, the multiplicity at
 * the child end. The link's anchoring is fixed: both endpoints are locked, auto-side is off, and
 * the perimeter positions are constants (.625 at the start, .125 at the end), with setters that
 * discard what they are given. DrawElement draws the selection, then the line, then a cap or group
 * arc chosen by the model's relationship type, then the texts. CalculateLayoutInternal computes
 * the multiplicity label's bounds. Drawing, hit testing, grips, mementos and layout XML all read
 * those bounds, so layout has to run before any of them.
 */
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Core.Help;
using GarreTix.Common.Geometry;
using System;
using ElleRen.Core.Compatibility;
using ElleRen.Core.Projecting.LabelManagement;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Proxies;
using ElleRen.Core.Commands.SimpleCommands;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
	public class ConcreteFMRelationship : ConcreteRelation<FMRelationship>
    {

        /// <summary>
        /// Always locked. The empty setter means any assignment, from a layout command or from
        /// loaded data, has no effect.
        /// </summary>
        public override bool LockedStartPoint
        {
            get => true;
            set { }
        }

        public override bool LockedEndPoint
        {
            get => true;
            set { }
        }

        public override bool StartPointAutoSide
        {
            get => false;
            set { }
        }

        public override bool EndPointAutoSide
        {
            get => false;
            set { }
        }

        /// <summary>
        /// Constant anchor fractions along the item perimeters. They are written as float literals
        /// and widened to double.
        /// </summary>
        public override double EndPerimeterPosition
        {
            get => .125f;
            set { }
        }

        public override double StartPerimeterPosition
        {
            get => .625f;
            set { }
        }

        /// <summary>
        /// Assigned only in InitializeLabels. Most members below use it without a null check, so
        /// labels must be initialized first.
        /// </summary>
        private EndMultiplicityLabel multiplicityLabel;

        [Projecting.Comparison.Comparable]
        public EndMultiplicityLabel MultiplicityLabel
        {
            get => multiplicityLabel;
            set {
                // Nothing happens when the value is unchanged or the instance is locked. Otherwise
                // the item is marked changed before the field is replaced and the change is
                // announced.
                if (multiplicityLabel != value && !IsLockedInstance())
                {
                    MarkAsChanged();
                    multiplicityLabel = value;
                    OnPropertyChanged(value, "MultiplicityLabel");
                }
            }
        }

        public ConcreteFMRelationship()
        {

        }

        public ConcreteFMRelationship(FMRelationship item) : base(item)
        {
        }

        public override void InitializeLabels()
        {
            base.InitializeLabels();
            // Runs after the base labels are set up. Calling it again replaces the label, and its
            // position is lost.
            multiplicityLabel = new EndMultiplicityLabel(this);
        }

        public override string GetRelationText()
        {
            // The empty text means the base text drawing shows no relation-type string;
            // DrawElement also passes "" for the same slot.
            return "";
        }

        

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);

            DrawRelationLine(drawer, param);


            // Cap by type: Optional gets a hollow circle, Mandatory a filled one, Alternative and
            // Or share the sibling arc, and any other type gets no cap.
            switch (ModelElement.RelationshipType)
            {
                case FMRelationshipType.Optional:
                    DrawCircleCap(drawer, style, false);
                    break;
                case FMRelationshipType.Mandatory:
                    DrawCircleCap(drawer, style, true);
                    break;
                case FMRelationshipType.Alternative:
                case FMRelationshipType.Or:
                    DrawArc(drawer, param);
                    break;
                default:
                    break;
            }
            DrawRelationshipTexts(drawer, param, "");
        }

        internal override void DrawRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string relationText, bool includeName = true)
        {
            base.DrawRelationshipTexts(drawer, param, relationText, includeName);
            //Draw multiplicity at the end of the relationship
            if (!string.IsNullOrWhiteSpace(ModelElement.Multiplicity))
            {
                if (Style.LabelConnectorsVisible)
                    drawer.DrawLine(Style.LabelConnector.BorderPen, DrawingUtils.GetCenterOfRectangle(multiplicityLabel.Bounds), EndLabelPoint);
                drawer.DrawString(ModelElement.Multiplicity, Style.TextStyle, multiplicityLabel.Bounds, new StringFormat() { Alignment = StringAlignment.Center });
            }
        }

        /// <summary>
        /// The circle at the child end: filled for a mandatory feature, hollow (white inside) for an
        /// optional one; its radius is that of RelationshipCaps' dot, 5 at cap size 1.
        /// </summary>
        private void DrawCircleCap(DiagramDrawer drawer, ItemStyle style, bool filled)
        {
            float radius = 5 * style.CapSize;
            // The circle's center is placed the length of one radius along the end segment, as
            // measured by GetPointOfLineAbs.
            PointF center = GetEndLine().GetPointOfLineAbs(radius);
            // Fill comes before outline, so the border is painted over the fill.
            drawer.FillCircle(filled ? style.Border.GetBrush() : Brushes.White, center, radius);
            drawer.DrawCircle(style.Border.BorderPen, center, radius);
        }

        /// <summary>
        /// Draws one arc across the group of same-typed links leaving the parent. Only one member
        /// of the group paints it, so the arc is not drawn once per sibling.
        /// </summary>
        private void DrawArc(DiagramDrawer drawer, DrawingParameters param)
        {
            // Without a parent item there is nothing to centre the arc on.
            if (FromItem == null)
                return;
            var relationshipType = ModelElement.RelationshipType;
            RectangleF fromBounds = FromItem.Bounds;
            // The arc is centred on the midpoint of the parent's bottom edge. logicalCenter is the
            // 100x100 square around that point, so the arc's radius is 50.
            PointF arcCenter = new PointF(fromBounds.X + fromBounds.Width / 2, fromBounds.Bottom);
            var logicalCenter = new RectangleF(arcCenter.X - 50, arcCenter.Y - 50, 100, 100);
            // Siblings are the parent's links with a feature at both ends and the same
            // relationship type as this one. Each is keyed by the point 10 units along its start
            // line, which is what the left/right ordering compares.
            var orderedStuff = FromItem.Relationships
                .Where(x => x.FromItem is ConcreteFMFeature && x.ToItem is ConcreteFMFeature && x is ConcreteFMRelationship a && a.ModelElement.RelationshipType == relationshipType)
                .ToDictionary(x => x, y => ((ConcreteFMRelationship)y).GetStartLine().GetPointOfLineAbs(10));
            // Leftmost and rightmost are picked by that point's X, with Y breaking ties.
            var leftRel = orderedStuff.OrderBy(x => x.Value.X).ThenBy(x => x.Value.Y).FirstOrDefault().Key;
            var rightRel = orderedStuff.OrderBy(x => x.Value.X).ThenBy(x => x.Value.Y).LastOrDefault().Key;
            // Only the rightmost link of the group draws the arc.
            var isFirst = this == rightRel;
            if (isFirst)
            {
                var relationshipLine = leftRel.AllPoints;
                // Each arc end is where an outer link's first segment crosses the radius-50
                // circle. Of the crossings, the one with the larger Y (lower on screen) is kept.
                PointF startPoint = DrawingUtils.GetEllipseLineIntersection(new Line(relationshipLine[0], relationshipLine[1]), logicalCenter).OrderByDescending(x => x.Y).FirstOrDefault();
                var endRelationshipLine = rightRel.AllPoints;
                PointF endPoint = DrawingUtils.GetEllipseLineIntersection(new Line(endRelationshipLine[0], endRelationshipLine[1]), logicalCenter).OrderByDescending(x => x.Y).FirstOrDefault();
                // The angle from GetAngle is reversed and wrapped at 360 before it is used as the
                // arc's start and end.
                var startLineAngle = (360 - (float)new Line(arcCenter, startPoint).GetAngle()) % 360;
                var endLineAngle = (360 - (float)new Line(arcCenter, endPoint).GetAngle()) % 360;
                float sweepAngle;
                // The sweep always comes out zero or negative. For example, start 200 and end 340
                // give -360+140 = -220, while start 340 and end 200 give -140.
                if (endLineAngle >= startLineAngle)
                {
                    sweepAngle = -360 + (endLineAngle - startLineAngle);
                } else
                {
                    sweepAngle = -(startLineAngle - endLineAngle);
                }
                
                // A lone link is both leftmost and rightmost, so the two angles are equal and the
                // sweep is -360. That rounds to a multiple of 360 and nothing is drawn.
                if (Math.Round(sweepAngle, 1) % 360 != 0)
                {
                    // Or groups get a filled pie under the arc outline, while Alternative groups
                    // get the outline only; both pass the start angle shifted by 90.
                    if (relationshipType == FMRelationshipType.Or)
                        drawer.FillPie(Style.Border.GetBrush(), logicalCenter, startLineAngle + 90, sweepAngle);
                    drawer.DrawArc(Style, logicalCenter, startLineAngle + 90, sweepAngle);
                }
            }
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            var lci = base.CalculateLayoutInternal(drawer);
            // The label is at least 50 wide and 20 high, and its width is the text width plus 10.
            // For example, text measuring 30x14 gives 50x20, and text measuring 80x24 gives 90x24.
            int minMultSize = 50;
            int minHeight = 20;
            if (AreLabelsDisplayed)
            {
                var multSize = drawer.MeasureOtherString(Style, ModelElement.Multiplicity, 0, true);
                float width = Math.Max(multSize.Width + 10, minMultSize);
                float height = Math.Max(multSize.Height, minHeight);
                // The bounds are centred on the label's Position.
                multiplicityLabel.Bounds = new RectangleF(multiplicityLabel.Position.X - (width / 2), multiplicityLabel.Position.Y - (height / 2), width, height);
                CalculateEndLabelPoints();
                return lci;
            }
            // When labels are hidden, empty bounds make hit tests and selection fill find nothing
            // at the label, and the end label points are not recalculated.
            multiplicityLabel.Bounds = RectangleF.Empty;
            return lci;
        }

        public override bool SaveLayoutAttributes(XmlTextWriter xw)
        {
            // The label's attributes are written before the base's. Loading likewise reads the
            // label from the same element before the base data.
            multiplicityLabel.SaveAttributes(xw);
            return base.SaveLayoutAttributes(xw);
        }

        protected override void LoadLayoutData(System.Xml.Linq.XElement elem)
        {
            multiplicityLabel.LoadFromXElement(elem);
            base.LoadLayoutData(elem);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (AreLabelsDisplayed)
            {
                // Name is checked first, so a point inside both rectangles edits the name. The
                // method returns null when labels are hidden or nothing is hit.
                if (NameBounds.Contains(location))
                {
                    return GetNameField();
                }
                if (multiplicityLabel.Contains(location))
                {
                    return GetMultiplicityField();
                }
            }
            return null;
        }

        private DiagramNavigableField GetMultiplicityField()
        {
            // JumpToNext support and the label as context let the field editor tie the edit to
            // this label.
            return new DiagramNavigableField(this, null, "Multiplicity", ModelElement.Multiplicity, Rectangle.Round(multiplicityLabel.Bounds), Style.TextStyle.Font) { ContextLabel = multiplicityLabel, SupportJumpToNext = true };
        }

        protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
        {
            try
            {
                if (!ignoreLabels)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // Winding fill makes a point inside either rectangle count, even where
                        // they overlap.
                        path.FillMode = FillMode.Winding;
                        // The name rectangle counts only when the name is non-empty or there are
                        // no stereotypes. The multiplicity rectangle is always added, and when it
                        // is empty it covers no area.
                        if (Name != "" || ModelElement.Stereotypes.Count == 0)
                            path.AddRectangle(NameBounds);
                        path.AddRectangle(multiplicityLabel.Bounds);
                        if (path.IsVisible(point))
                            return true;
                    }
                }
                return ContainsPointOnRelationPath(point);
            }
            catch
            {
                // Any exception during the test is reported as "not hit".
                return false;
            }
        }

        public override ItemGrip GetGripTypeAt(PointF location)
        {
            if (AreLabelsDisplayed)
            {
                // Over the label, the multiplicity grip takes precedence over every grip the base
                // would return.
                if (multiplicityLabel.Contains(location))
                {
                    return new ItemGrip(GripType.EndMultiplicity);
                }
                return base.GetGripTypeAt(location);
            }
            return base.GetGripTypeAt(location);
        }

        protected override void UpdateBounds()
        {
            base.UpdateBounds();

            if (AreLabelsDisplayed)
            {
                // The label's bounds are refreshed only while labels are displayed.
                multiplicityLabel.UpdateBounds();
            }
        }

        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            // Besides the geometry, the snapshot keeps the name position, the name width (0 if
            // unset) and the multiplicity's relative position. The point lists are copied into new
            // lists, so later edits to the live lists do not reach the snapshot.
            LocationSizeMemento lsm = LocationSizeMemento.ForRelation(Bounds, StartPoint, EndPoint, StartPerimeterPosition, EndPerimeterPosition, new List<PointF>(ControlPoints), new List<PointF>(AllPoints), new Dictionary<SpecialPosition, PointF>() { { SpecialPosition.Name, NameLabel.RelativePosition }, { SpecialPosition.NameSize, new PointF(NameLabel.Width ?? 0, 0) }, { SpecialPosition.EndMultiplicity, multiplicityLabel.RelativePosition } });
            if (grip != null)
                lsm.Data = grip.Label;
            return lsm;
        }

        private void MoveMultiplicity(PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            // The drag is applied relative to the label position saved in the memento, not to its
            // current position. UpdateBounds then recomputes the label bounds.
            multiplicityLabel.Move(startLocation, endLocation, savedLSState.GetSpecialPosition(SpecialPosition.EndMultiplicity), savedLSState, gridSettings);
            UpdateBounds();
        }

        protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // The base action runs first for every grip, and only then are this class's two grip
            // types handled.
            ItemGrip result = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);

            switch (grip.Type)
            {
                case GripType.EndMultiplicity:
                    MoveMultiplicity(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.LabelWidth:
                    if (grip.Label != null)
                    {
                        var pos = SpecialPosition.Name;
                        // A width grip resizes the label attached to the grip, using the name
                        // position slot.
                        grip.Label.Resize(pos, startLocation, endLocation, savedLSState, gridSettings);
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        public override void SetMemento(Memento memento)
        {
            base.SetMemento(memento);
            // Mementos without a multiplicity entry leave the label where it is.
            if (memento is LocationSizeMemento m && m.SpecialPositions.ContainsKey(SpecialPosition.EndMultiplicity))
            {
                multiplicityLabel.RelativePosition = m.GetSpecialPosition(SpecialPosition.EndMultiplicity);
            }
        }

        protected override void DrawSelection(DiagramDrawer drawer, DrawingParameters param)
        {   
            base.DrawSelection(drawer, param);
            if (param.IsSelected && AreLabelsDisplayed)
            {
                // The rounded highlight (radius 4) is painted before the line in DrawElement, so
                // it sits underneath.
                drawer.FillRoundRectangle(drawer.SelectionBrush, multiplicityLabel.Bounds, 4);
            }

        }
	}
}
