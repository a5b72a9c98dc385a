/*
 * Draws and lays out a UML association line with decorations at each end: an ownership dot, a
 * qualifier box, an aggregation or composition diamond and a navigability mark. It also draws four
 * draggable labels for the start and end multiplicity and role. CalculateLayout sizes the
 * qualifier boxes and labels. The point-change hooks then call UpdateQualifiers, which places each
 * qualifier box just outside the connected item and moves the line endpoint to the box's outer
 * edge, and UpdateBounds merges the line, label and qualifier rectangles into the item bounds. Hit
 * testing checks the label rectangles before the line path. Label positions are stored in layout
 * XML, in details XML and in LocationSizeMemento entries keyed by SpecialPosition.
 * InitializeLabels must run before drawing, layout, saving or mementos, because all of these
 * dereference the label fields. ModelElement is cast to UmlAssociation throughout, so it must
 * always hold one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.ProjectXml;
using Side = ElleRen.Core.Projecting.Side;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A generic Uml relationship.
    /// </summary>
    [Serializable]
    public class ConcreteUmlRelation : ConcreteRelation
    {
        /// <summary>
        /// Size is set in CalculateLayout from GetQualifiersSize and location in UpdateQualifiers
        /// from the start role's connection side; with no start qualifiers the size drops to zero
        /// while the location keeps its last value.
        /// </summary>
        private RectangleF startQualifiersBounds;
        private RectangleF endQualifiersBounds;
        /// <summary>
        /// The four label fields stay null until InitializeLabels runs; most members below
        /// dereference them without a null check.
        /// </summary>
        private StartMultiplicityLabel startMultiplicityLabel;
        private EndMultiplicityLabel endMultiplicityLabel;
        private StartRoleLabel startRoleLabel;
        private EndRoleLabel endRoleLabel;

        [Comparable]
        public StartMultiplicityLabel StartMultiplicityLabel
        {
            get { return startMultiplicityLabel; }
            set { startMultiplicityLabel = value; }
        }

        [Comparable]
        public EndMultiplicityLabel EndMultiplicityLabel
        {
            get { return endMultiplicityLabel; }
            set { endMultiplicityLabel = value; }
        }

        [Comparable]
        public StartRoleLabel StartRoleLabel
        {
            get { return startRoleLabel; }
            set { startRoleLabel = value; }
        }

        [Comparable]
        public EndRoleLabel EndRoleLabel
        {
            get { return endRoleLabel; }
            set { endRoleLabel = value; }
        }


        /// <summary>
        /// Constructor only for derived class to call.
        /// </summary>
        protected ConcreteUmlRelation()
        {
            
        }

        /// <summary>
        /// Creates the relation for the given association.
        /// </summary>
        /// <param name="item"></param>
        public ConcreteUmlRelation(UmlAssociation item)
            : base(item)
        {
        }

        /// <summary>
        /// Initializes the default labels, including the role and multiplicity labels.
        /// </summary>
        public override void InitializeLabels()
        {
            // The base labels are set up first, then all four UML labels are replaced with fresh
            // instances owned by this relation, so calling this again discards any positions they
            // held.
            base.InitializeLabels();

            StartMultiplicityLabel = new StartMultiplicityLabel(this);
            EndMultiplicityLabel = new EndMultiplicityLabel(this);
            StartRoleLabel = new StartRoleLabel(this);
            EndRoleLabel = new EndRoleLabel(this);
        }
        


        /// <summary>
        /// Renders a generic UML Relation that fits most situations.
        /// </summary>
        /// <param name="drawer">Drawing passthrough.</param>
        /// <param name="param">Drawing Parameters passthrough</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // general rendring - lines, ends and texts

            DrawSelection(drawer, param);
            // Paint order matters: selection boxes go underneath, then the line, then the end caps
            // over the line, and the texts go last so they stay readable.
            DrawRelationLine(drawer, param);
            Line startLine = GetStartLine();
            // Each end pairs its role with its own end segment and qualifier box, so the caps are
            // drawn along the segment that touches that end.
            DrawRelationEnd(drawer, param, ((UmlAssociation)ModelElement).StartRole, startLine, startQualifiersBounds);

            Line endLine = GetEndLine();
            DrawRelationEnd(drawer, param, ((UmlAssociation)ModelElement).EndRole, endLine, endQualifiersBounds);
            
            DrawRelationshipTexts(drawer, param, Name);
            
            // rendering for hover items
            if (param.IsHover)
            {
                // The hovered endpoint or control point gets a 16x16 disc in the hover colour with
                // a 10x10 black dot in its centre; for StartPoint (100,50) these are (92,42,16,16)
                // and (95,45,10,10).
                if (param.HoverGrip == ItemGrip.StartPointMoveGrip)
                {
                    drawer.FillEllipse(new SolidBrush(drawer.HoverPen.Color), new RectangleF(StartPoint.X - 8, StartPoint.Y - 8, 16, 16));
                    drawer.FillEllipse(Brushes.Black, new RectangleF(StartPoint.X - 5, StartPoint.Y - 5, 10, 10));
                }
                else if (param.HoverGrip == ItemGrip.EndPointMoveGrip)
                {
                    drawer.FillEllipse(new SolidBrush(drawer.HoverPen.Color), new RectangleF(EndPoint.X - 8, EndPoint.Y - 8, 16, 16));
                    drawer.FillEllipse(Brushes.Black, new RectangleF(EndPoint.X - 5, EndPoint.Y - 5, 10, 10));
                }
                else if (param.HoverGrip.Type == GripType.Point && param.HoverGrip.PointIndex >= 0 && param.HoverGrip.PointIndex < ControlPoints.Count)
                {
                    PointF controlPoint = ControlPoints[param.HoverGrip.PointIndex];
                    drawer.FillEllipse(new SolidBrush(drawer.HoverPen.Color), new RectangleF(controlPoint.X - 8, controlPoint.Y - 8, 16, 16));
                    drawer.FillEllipse(Brushes.Black, new RectangleF(controlPoint.X - 5, controlPoint.Y - 5, 10, 10));
                }
            }
        }

        private void DrawRelationEnd(DiagramDrawer drawer, DrawingParameters param, UmlAssociationRole role, Line line, RectangleF qualifierBounds)
        {
            // offsetLength is the running distance from the line end, so the caps stack outwards
            // instead of overlapping. With CapSize 1, an owned composite end puts the dot at 0,
            // the diamond at 10 and the navigability mark at 40.
            double offsetLength = 0;
            if (role.IsOwned)
            {
                RelationshipCaps.DrawOwnershipDot(drawer, param, Style, line, offsetLength);
                offsetLength += (10 * Style.CapSize);
            }
            // draw qualifier
            if (role.Qualifiers != null && role.Qualifiers.Count > 0)
            {
                // Background first and border second, so the border is not painted over; the text
                // is then inset by Style.Padding, matching the padding that GetQualifiersSize
                // added.
                drawer.DrawRectangleBackground(Style, qualifierBounds);
                drawer.DrawRectangleBorder(Style, qualifierBounds);
                drawer.DrawString(role.QualifiersMultiLineString(), Style.TextStyle, DrawingUtils.DeflateRectangle(qualifierBounds, Style.Padding));
            }

            // Any aggregation kind other than Shared or Composite draws no diamond and adds no
            // offset.
            switch (role.AssociationType)
            {
                case UmlAggregationKind.Shared:
                    RelationshipCaps.DrawAggregationEnd(drawer, param, Style, line, offsetLength);
                    offsetLength += 30 * Style.CapSize;
                    break;
                case UmlAggregationKind.Composite:
                    RelationshipCaps.DrawCompositonEnd(drawer, param, Style, line, offsetLength);
                    offsetLength += 30 * Style.CapSize;
                    break;
            }
            // Navigability values other than the two listed draw no end mark.
            switch (role.Navigability)
            {
                case UmlAssociationNavigability.Navigable:
                    RelationshipCaps.DrawNavigable(drawer, param, Style, line, offsetLength);
                    break;
                case UmlAssociationNavigability.Unnavigable:
                    RelationshipCaps.DrawUnnavigable(drawer, param, Style, line, offsetLength);
                    break;
            }
            
        }

        /// <summary>
        /// Draws the relation texts together with the role and multiplicity labels.
        /// </summary>
        /// <param name="drawer">Object used to do drawing.</param>
        /// <param name="param">Parameters used for drawing.</param>
        /// <param name="relationText">The start relation text</param>
        protected override void DrawRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string relationText)
        {
            // All role and multiplicity texts are skipped when relation texts are hidden, even
            // though CalculateLayout has already emptied their bounds in that case.
            if (AreRelationTextsDisplayed)
            {
                // An empty string is forwarded instead of relationText, so the Name value that
                // DrawElement passes in is not handed on to the base as relation text.
                base.DrawRelationshipTexts(drawer, param, "");

                UmlAssociation association = (UmlAssociation)ModelElement;

                // Each of the four texts is drawn only when non-blank; its optional connector runs
                // from the label's centre to the end anchor point (StartLabelPoint or
                // EndLabelPoint) of that side.
                if (!string.IsNullOrWhiteSpace(association.StartRole.Multiplicity))
                {
                    if (Style.LabelConnectorsVisible)
                    {
                        drawer.DrawLine(Style.LabelConnector.BorderPen, DrawingUtils.GetCenterOfRectangle(StartMultiplicityLabel.Bounds), StartLabelPoint);
                    }
                    drawer.DrawString(association.StartRole.Multiplicity, Style.TextStyle, StartMultiplicityLabel.Bounds, new StringFormat { Alignment = StringAlignment.Center });
                }
                
                // The drawn role text includes visibility, whereas the edit field from
                // GetFieldAtNormalized edits the plain RoleName.
                if (!string.IsNullOrWhiteSpace(association.StartRole.RoleNameWithVisibility))
                {
                    if (Style.LabelConnectorsVisible)
                    {
                        drawer.DrawLine(Style.LabelConnector.BorderPen, DrawingUtils.GetCenterOfRectangle(StartRoleLabel.Bounds), StartLabelPoint);
                    }
                    drawer.DrawString(association.StartRole.RoleNameWithVisibility, Style.TextStyle, StartRoleLabel.Bounds, new StringFormat { Alignment = StringAlignment.Center });
                }
                
                if (!string.IsNullOrWhiteSpace(association.EndRole.Multiplicity))
                {
                    if (Style.LabelConnectorsVisible)
                    {
                        drawer.DrawLine(Style.LabelConnector.BorderPen, DrawingUtils.GetCenterOfRectangle(EndMultiplicityLabel.Bounds), EndLabelPoint);
                    }
                    drawer.DrawString(association.EndRole.Multiplicity, Style.TextStyle, EndMultiplicityLabel.Bounds, new StringFormat { Alignment = StringAlignment.Center });
                }
                
                if (!string.IsNullOrWhiteSpace(association.EndRole.RoleNameWithVisibility))
                {
                    if (Style.LabelConnectorsVisible)
                    {
                        drawer.DrawLine(Style.LabelConnector.BorderPen, DrawingUtils.GetCenterOfRectangle(EndRoleLabel.Bounds), EndLabelPoint);
                    }
                    drawer.DrawString(association.EndRole.RoleNameWithVisibility, Style.TextStyle, EndRoleLabel.Bounds, new StringFormat { Alignment = StringAlignment.Center });
                }
            }
        }

        /// <summary>
        /// A shared suggestion list handed to the multiplicity edit fields in GetFieldAtNormalized;
        /// being static, every relation sees the same list.
        /// </summary>
        static List<string> multiplicities = new List<string>() { "1", "*", "1..*", "0..*", "0..1" };

        /// <summary>
        /// Not used here, overridden when needed.
        /// </summary>
        /// <returns></returns>
        public override string GetRelationText()
        {
            // The relation itself has no text of its own; all visible texts come from the
            // association's roles and Name.
            return "";
        }

        /// <summary>
        /// Overriden to save the state of the label positions.
        /// </summary>
        /// <param name="xw">Writer to write layout data to.</param>
        protected override void SaveLayoutData(XmlTextWriter xw)
        {
            // save position of the labels
            StartRoleLabel.Save(xw);
            // The label data is written before the base layout data; LoadLayout reads the four
            // labels from the same element before handing it to the base.
            EndRoleLabel.Save(xw);
            StartMultiplicityLabel.Save(xw);
            EndMultiplicityLabel.Save(xw);

            base.SaveLayoutData(xw);
        }

        protected override void LoadLayout(XElement elem)
        {
           
            // update position of the labels
            StartMultiplicityLabel.LoadFromXElement(elem);
            // Each label reads its own data from the shared element; the base layout is loaded
            // only after all four labels are restored.
            EndMultiplicityLabel.LoadFromXElement(elem);
            StartRoleLabel.LoadFromXElement(elem);
            EndRoleLabel.LoadFromXElement(elem);
            base.LoadLayout(elem);
        }


        public override void SaveDetails(ElleRen.Core.ProjectXml.SimXmlWriter sxw)
        {
            base.SaveDetails(sxw);

            var xw = sxw.Writer;
        }

        /// <summary>
        /// Reads the optional "role-positions" element; if it is missing, all four labels keep
        /// whatever relative positions they already had.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // get roles position
            var pos = elem.Element("role-positions") ;
            if (pos != null)
            {

                // Each attribute is parsed into a point and stored as the label's position
                // relative to the relation, not as an absolute coordinate.
                this.StartRoleLabel.RelativePosition =
                    SimXmlReader.PointFromString(XmlUtils.GetValue(pos.Attribute("start-role")));
                this.EndRoleLabel.RelativePosition =
                    SimXmlReader.PointFromString(XmlUtils.GetValue(pos.Attribute("end-role")));
                this.StartMultiplicityLabel.RelativePosition =
                    SimXmlReader.PointFromString(XmlUtils.GetValue(pos.Attribute("start-multiplicity")));
                this.EndMultiplicityLabel.RelativePosition =
                    SimXmlReader.PointFromString(XmlUtils.GetValue(pos.Attribute("end-multiplicity")));
            }
        }

        /// <summary>
        /// Calculates the layout for the diagram element.
        /// </summary>
        /// <param name="drawer"></param>
        /// <param name="relationText"></param>
        /// <param name="rendersName"></param>
        protected override void CalculateLayout(DiagramDrawer drawer, string relationText, bool rendersName)
        {
            // Calculate bounds and multiplicity strings
            base.CalculateLayout(drawer, relationText, rendersName);

            // Minimum multiplicity box size. Width is the measured text plus 10, so "0..*"
            // measured at 28 gives max(38, 50) = 50, while a 60-wide string gives 70.
            const int multiplicityTotalHorizontalPadding = 50;
            const int multiplicityTotalVerticalPadding = 20;
            float w_label, h_label;
            
            UmlAssociation asoc = ((UmlAssociation)ModelElement);

            // the maximum width for qualifiers
            int maxQualifierWidth = 250;

            // Qualifier sizes are computed even when relation texts are hidden, because
            // DrawRelationEnd draws the qualifier boxes regardless. UpdateQualifiers later uses
            // these sizes to place the boxes, so a size change shows only after the next point
            // update or RefreshLayout.
            startQualifiersBounds.Size = GetQualifiersSize(drawer, asoc.StartRole, maxQualifierWidth);
            endQualifiersBounds.Size = GetQualifiersSize(drawer, asoc.EndRole, maxQualifierWidth);

            if (AreRelationTextsDisplayed)
            {
                // Role labels may be as wide as the horizontal span between the endpoints, but at
                // least 100: ends at x 40 and x 300 give 260, and a vertical line gives 100.
                int maxWidth = (int)Math.Max(Math.Abs(StartPoint.X - EndPoint.X), 100);
                

                // StartRelation string
                SizeF labelSize = drawer.Graphics.MeasureString(asoc.StartRole.Multiplicity, Style.TextStyle.Font);
                w_label = Math.Max(labelSize.Width + 10, multiplicityTotalHorizontalPadding);
                h_label = Math.Max(labelSize.Height, multiplicityTotalVerticalPadding);

                // The box is centred on the label's Position, so dragging the label moves its
                // centre.
                StartMultiplicityLabel.Bounds = new RectangleF(StartMultiplicityLabel.Position.X - w_label / 2, StartMultiplicityLabel.Position.Y - h_label / 2, w_label, h_label);

                StartRoleLabel.RecalculateBounds(drawer, asoc.StartRole.RoleNameWithVisibility, maxWidth, true, "");

                // EndRelation String
                labelSize = drawer.Graphics.MeasureString(asoc.EndRole.Multiplicity, Style.TextStyle.Font);
                w_label = Math.Max(labelSize.Width + 10, multiplicityTotalHorizontalPadding);
                h_label = Math.Max(labelSize.Height, multiplicityTotalVerticalPadding);

                EndMultiplicityLabel.Bounds = new RectangleF(EndMultiplicityLabel.Position.X - w_label / 2, EndMultiplicityLabel.Position.Y - h_label / 2, w_label, h_label);

                EndRoleLabel.RecalculateBounds(drawer, asoc.EndRole.RoleNameWithVisibility, maxWidth, true, "");

                // Runs only after all four label bounds are set, so it sees the current label
                // sizes.
                CalculateEndLabelPoints();
            }
            else
            {
                // Emptied bounds matter because ContainsPoint adds these rectangles whether or not
                // texts are shown; empty rectangles add no hit area.
                StartMultiplicityLabel.Bounds = RectangleF.Empty;
                StartRoleLabel.Bounds = RectangleF.Empty;
                EndMultiplicityLabel.Bounds = RectangleF.Empty;
                EndRoleLabel.Bounds = RectangleF.Empty;
            }
            // Clears the invalidation flag only after both branches have set every label's bounds.
            LayoutInvalidated = false;
        }

        /// <summary>
        /// For each end, finds the side of the connected item on which the perimeter position lies
        /// and the matching border point, or uses the current endpoint if nothing is connected. It
        /// then places the qualifier box on that side, pushes the point outward to the box edge and
        /// records that point as the endpoint adjustment.
        /// </summary>
        private void UpdateQualifiers()
        {
            UmlAssociation asoc = ((UmlAssociation)ModelElement);

            // The start side is found before the box is placed, so the box always extends away
            // from the item along the side the line leaves from.
            Side startSide = GetPointSide(StartPerimeterPosition);
            PointF startPointOnBorder = FromItem == null ? StartPoint : FromItem.GetPointOnBorder(StartPerimeterPosition);
            startQualifiersBounds = GetQualifiersBounds(asoc.StartRole, startQualifiersBounds, ref startPointOnBorder, startSide);
            SetStartPointAsAdjustment(startPointOnBorder);

            Side endSide = GetPointSide(EndPerimeterPosition);
            PointF endPointOnBorder = ToItem == null ? EndPoint : ToItem.GetPointOnBorder(EndPerimeterPosition);
            endQualifiersBounds = GetQualifiersBounds(asoc.EndRole, endQualifiersBounds, ref endPointOnBorder, endSide);
            SetEndPointAsAdjustment(endPointOnBorder);
            // The endpoints are written back only when both ends are attached; a loose end keeps
            // its own point and only its adjustment is recorded.
            if (FromItem != null && ToItem != null)
            {
                SetEndPointsWithoutEvents(startPointOnBorder, endPointOnBorder);
            }
        }

        protected override void OnAfterPointsUpdate()
        {
            base.OnAfterPointsUpdate();
            // Runs after the base has recomputed the points, so the qualifier boxes follow the new
            // border positions; the same applies to the two endpoint-change hooks below.
            UpdateQualifiers();
        }

        protected override void OnStartPointChanged()
        {
            base.OnStartPointChanged();
            UpdateQualifiers();
        }

        protected override void OnEndPointChanged()
        {
            base.OnEndPointChanged();
            UpdateQualifiers();
        }

        /// <summary>
        /// Places a box of the given size against the border point and shifts that point to the
        /// box's far edge. Example: Left side, point (100,60), box 40x20 gives a box at (60,50)
        /// spanning x 60..100 and centred vertically, and the point's X becomes 60. On the Right
        /// side the box spans x 100..140 and X becomes 140. Top and Bottom centre the box
        /// horizontally and shift Y instead.
        /// </summary>
        private RectangleF GetQualifiersBounds(UmlAssociationRole role, RectangleF qualifiersBounds, ref PointF pointOnBorder, Side side)
        {
            RectangleF qBounds = qualifiersBounds;
            // qualifiers
            if (role.Qualifiers != null && role.Qualifiers.Count > 0)
            {
                PointF textPoint = PointF.Empty;

                switch (side)
                {
                    case Side.Left:
                        textPoint = new PointF(pointOnBorder.X - qualifiersBounds.Width, pointOnBorder.Y - qualifiersBounds.Height / 2);
                        pointOnBorder.X = textPoint.X;
                        break;
                    case Side.Right:
                        textPoint = new PointF(pointOnBorder.X, pointOnBorder.Y - qualifiersBounds.Height / 2);
                        pointOnBorder.X = textPoint.X + qualifiersBounds.Width;
                        break;
                    case Side.Top:
                        textPoint = new PointF(pointOnBorder.X - qualifiersBounds.Width / 2, pointOnBorder.Y - qualifiersBounds.Height);
                        pointOnBorder.Y = textPoint.Y;
                        break;
                    case Side.Bottom:
                        textPoint = new PointF(pointOnBorder.X - qualifiersBounds.Width / 2, pointOnBorder.Y);
                        pointOnBorder.Y = textPoint.Y + qualifiersBounds.Height;
                        break;
                }
                // Only the location is recomputed here; the size is carried over from
                // CalculateLayout's earlier measurement.
                qBounds = new RectangleF(textPoint, qualifiersBounds.Size);
            }
            return qBounds;
        }

        /// <summary>
        /// Adds the full horizontal and vertical padding plus one pixel to the measured text: 80x30
        /// text with 8 px of padding per axis gives 89x39. Returns an empty size when the role has
        /// no qualifiers, which collapses the box.
        /// </summary>
        private SizeF GetQualifiersSize(DiagramDrawer drawer, UmlAssociationRole role, int maxWidth)
        {
            if (role.Qualifiers != null && role.Qualifiers.Count > 0)
            {
                SizeF roleSize = drawer.MeasureOtherString(Style, role.QualifiersMultiLineString(), maxWidth, true);
                roleSize.Width = roleSize.Width + Style.Padding.Horizontal + 1;
                roleSize.Height = roleSize.Height + Style.Padding.Vertical + 1;
                return roleSize;
            }
            return SizeF.Empty;
        }

        /// <summary>
        /// Checks areas in a fixed order (name, start role, end role, start multiplicity, end
        /// multiplicity, qualifiers) and returns the first match, so overlapping areas resolve to
        /// the earlier one. Nothing is editable here when relation texts are hidden, qualifiers
        /// included.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (AreRelationTextsDisplayed)
            {
                if (NameBounds.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "Name", Name, Rectangle.Round(NameBounds)) { ContextLabel = NameLabel };
                }

                UmlAssociation asoc = ((UmlAssociation)ModelElement);
                // Role fields edit RoleName, the name without visibility, under the field names
                // "StartRoleName" and "EndRoleName".
                if (StartRoleLabel.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "StartRoleName", asoc.StartRole.RoleName, Rectangle.Round(StartRoleLabel.Bounds)) { ContextLabel = StartRoleLabel };
                }

                if (EndRoleLabel.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "EndRoleName", asoc.EndRole.RoleName, Rectangle.Round(EndRoleLabel.Bounds)) { ContextLabel = EndRoleLabel };
                }

                if (StartMultiplicityLabel.Contains(location))
                {
                    // Multiplicity fields get the shared suggestion list so the editor can offer
                    // the common values.
                    return new DiagramNavigableField(this, null, "StartMultiplicity", asoc.StartRole.Multiplicity, Rectangle.Round(StartMultiplicityLabel.Bounds), multiplicities) { ContextLabel = StartMultiplicityLabel };
                }

                if (EndMultiplicityLabel.Contains(location))
                {
                    return new DiagramNavigableField(this, null, "EndMultiplicity", asoc.EndRole.Multiplicity, Rectangle.Round(EndMultiplicityLabel.Bounds), multiplicities) { ContextLabel = EndMultiplicityLabel };
                }

                // The qualifier box can keep a stale location after its qualifiers were removed,
                // so the qualifier list is checked again before a field is offered.
                if (startQualifiersBounds.Contains(location))
                {
                    if (asoc.StartRole.Qualifiers != null && asoc.StartRole.Qualifiers.Count > 0)
                    {
                        return DiagramNavigableField.GetMultiLineTextField(this, null, "StartQualifiers", asoc.StartRole.QualifiersMultiLineString(), Rectangle.Round(startQualifiersBounds), true);
                    }
                }

                if (endQualifiersBounds.Contains(location))
                {
                    if (asoc.EndRole.Qualifiers != null && asoc.EndRole.Qualifiers.Count > 0)
                    {
                        return DiagramNavigableField.GetMultiLineTextField(this, null, "EndQualifiers", asoc.EndRole.QualifiersMultiLineString(), Rectangle.Round(endQualifiersBounds), true);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Labels and qualifier boxes count as part of the relation unless ignoreLabels is set;
        /// otherwise only the line path is hit-tested. Any exception while building or testing the
        /// path makes the point count as outside.
        /// </summary>
        public override bool ContainsPoint(Point point, bool ignoreLabels)
        {
            try
            {
                if (ignoreLabels == false)
                {
                    // active bounds
                    System.Drawing.Drawing2D.GraphicsPath hotSpot = new System.Drawing.Drawing2D.GraphicsPath();
                    // Winding fill makes overlapping rectangles count as inside; with alternate
                    // filling, the overlap of two boxes would become a hole.
                    hotSpot.FillMode = System.Drawing.Drawing2D.FillMode.Winding;

                    // The name box counts when there is a name, or when there are no stereotypes;
                    // with stereotypes and an empty name, only the stereotype field boxes count.
                    if ((Name != "") || (((IStereotypable)ModelElement).Stereotypes.Count == 0))
                    {
                        hotSpot.AddRectangle(NameBounds);
                    }

                    foreach (ConcreteField field in Fields.Where(x => x.Field is StereotypeField))
                    {
                        hotSpot.AddRectangle(field.Bounds);
                    }

                    hotSpot.AddRectangle(StartMultiplicityLabel.Bounds);
                    hotSpot.AddRectangle(EndMultiplicityLabel.Bounds);
                    hotSpot.AddRectangle(StartRoleLabel.Bounds);
                    hotSpot.AddRectangle(EndRoleLabel.Bounds);
                    hotSpot.AddRectangle(startQualifiersBounds);
                    hotSpot.AddRectangle(endQualifiersBounds);

                    // A hit on any label shortcut-returns true before the more costly path test
                    // runs.
                    if (hotSpot.IsVisible(point))
                        return true;
                }
                // relation shape hit detection
                return ContainsPointOnRelationPath(point);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Multiplicity labels are checked before role labels. Inside a role label, the width-grip
        /// area yields a LabelWidth grip that carries that label, and the rest of the label yields
        /// a move grip. Everything else, including all locations when texts are hidden, falls
        /// through to the base grips.
        /// </summary>
        public override ItemGrip GetGripTypeAt(Point location)
        {
            if(AreRelationTextsDisplayed)
            {
                if(StartMultiplicityLabel.Contains(location))
                {
                    return new ItemGrip(GripType.StartMultiplicity);
                }
                else if(EndMultiplicityLabel.Contains(location))
                {
                    return new ItemGrip(GripType.EndMultiplicity);
                }
                else if(StartRoleLabel.Contains(location))
                {
                    if(StartRoleLabel.GetWidthGripBounds().Contains(location))
                    {
                        return new ItemGrip(GripType.LabelWidth, StartRoleLabel);
                    }
                    else
                    {
                        return new ItemGrip(GripType.StartRole);
                    }
                }
                else if(EndRoleLabel.Contains(location))
                {
                    if(EndRoleLabel.GetWidthGripBounds().Contains(location))
                    {
                        return new ItemGrip(GripType.LabelWidth, EndRoleLabel);
                    }
                    else
                    {
                        return new ItemGrip(GripType.EndRole);
                    }
                }
                return base.GetGripTypeAt(location);
            }
            else
            {
                return base.GetGripTypeAt(location);
            }

            
        }

        /// <summary>
        /// Selected labels get a rounded highlight with radius 4. Only the role labels get width
        /// grips, matching DoGripAction, which resizes only labels carried by LabelWidth grips.
        /// </summary>
        protected override void DrawSelection(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawSelection(drawer, param);

            // draw boxes around labels if they are selected
            if (param.IsSelected && AreRelationTextsDisplayed)
            {
                drawer.FillRoundRectangle(drawer.SelectionBrush, StartRoleLabel.Bounds, 4);
                drawer.DrawWidthGrip(Rectangle.Round(StartRoleLabel.GetWidthGripBounds()));
                drawer.FillRoundRectangle(drawer.SelectionBrush, EndRoleLabel.Bounds, 4);
                drawer.DrawWidthGrip(Rectangle.Round(EndRoleLabel.GetWidthGripBounds()));
                drawer.FillRoundRectangle(drawer.SelectionBrush, StartMultiplicityLabel.Bounds, 4);
                drawer.FillRoundRectangle(drawer.SelectionBrush, EndMultiplicityLabel.Bounds, 4);
            }
        }

        /// <summary>
        /// Collects the flattened line points plus the corners of every visible label and qualifier
        /// box, then takes their min/max box, grown by one pixel so the far edge is included.
        /// </summary>
        protected override void UpdateBounds()
        {
            // Get the point list of all the current layout elements
            List<PointF> points = new List<PointF>();
            points.AddRange(GetFlattenPoints());

            UmlAssociation association = (UmlAssociation)ModelElement;

            // add label bounds
            if (AreRelationTextsDisplayed)
            {
                // NameBounds is re-centred on the name label's position while keeping its size, so
                // a dragged name moves its hit area with it.
                NameBounds = new RectangleF(NameLabel.Position.X - NameBounds.Width / 2, NameLabel.Position.Y - NameBounds.Height / 2, NameBounds.Width, NameBounds.Height);

                if (!StartMultiplicityLabel.HasEmptyBounds)
                {
                    points.AddRange(StartMultiplicityLabel.Bounds.GetRectanglePoints());
                }
                if (!EndMultiplicityLabel.HasEmptyBounds)
                {
                    points.AddRange(EndMultiplicityLabel.Bounds.GetRectanglePoints());
                }
                if (!StartRoleLabel.HasEmptyBounds)
                {
                    points.AddRange(StartRoleLabel.Bounds.GetRectanglePoints());
                }
                if (!EndRoleLabel.HasEmptyBounds)
                {
                    points.AddRange(EndRoleLabel.Bounds.GetRectanglePoints());
                }
                if (!NameLabel.HasEmptyBounds)
                {
                    points.AddRange(NameLabel.Bounds.GetRectanglePoints());
                }
            }

            // Qualifier boxes are included even when relation texts are hidden, since they are
            // still drawn.
            if (association.StartRole.Qualifiers != null && association.StartRole.Qualifiers.Count > 0)
            {
                points.AddRange(startQualifiersBounds.GetRectanglePoints());
            }

            if (association.EndRole.Qualifiers != null && association.EndRole.Qualifiers.Count > 0)
            {
                points.AddRange(endQualifiersBounds.GetRectanglePoints());
            }

            // determine bounding rectangle from points
            
            RectangleF bounds = RectangleF.Empty;
            // At least two points are needed for a box; otherwise bounds stays empty at the
            // origin.
            if (points.Count > 1)
            {
                float minX = points.Min(pt => pt.X);
                float minY = points.Min(pt => pt.Y);
                float maxX = points.Max(pt => pt.X);
                float maxY = points.Max(pt => pt.Y);

                bounds = new RectangleF(minX, minY, maxX - minX + 1, maxY - minY + 1);            
            }

            // Inflate grows each side, so the width increases by twice the amount: width 5 is
            // inflated by 15 per side to 35, and an empty bounds at the origin becomes
            // (-20,-20,40,40).
            if (bounds.Width < 20)
            {
                bounds.Inflate(20 - bounds.Width, 0);
            }
            if (bounds.Height < 20)
            {
                bounds.Inflate(0, 20 - bounds.Height);
            }

            Bounds = bounds;
            // preferredBounds is kept equal to Bounds for relations.
            preferredBounds = bounds;
        }

        public override void RefreshLayout()
        {
            base.RefreshLayout();
            // After the base refresh, the qualifier boxes and endpoints are re-placed from the
            // current item borders.
            UpdateQualifiers();
        }

        /// <summary>
        /// Snapshots the line geometry and every label's relative position for undo. Widths are
        /// stored in the X part of a point, with 0 standing for no fixed width (null), and
        /// SetMemento maps 0 back to null.
        /// </summary>
        public override ElleRen.Core.Commands.Mementos.LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            RectangleF bounds = Bounds;
            PointF startPoint = StartPoint;
            PointF endPoint = EndPoint;
            double startPos = StartPerimeterPosition;
            double endPos = EndPerimeterPosition;
            List<PointF> controlPoints = new List<PointF>(ControlPoints);
            Dictionary<SpecialPosition, PointF> specialPos = new Dictionary<SpecialPosition, PointF>()
            {
                {SpecialPosition.StartRoleWidth, new PointF(startRoleLabel.Width ?? 0,0)},
                {SpecialPosition.EndRoleWidth, new PointF(endRoleLabel.Width ?? 0,0)},
                {SpecialPosition.Name, NameLabel.RelativePosition },
                {SpecialPosition.NameSize, new PointF(NameLabel.Width ?? 0,0)},
                {SpecialPosition.StartMultiplicity, startMultiplicityLabel.RelativePosition},
                {SpecialPosition.EndMultiplicity, endMultiplicityLabel.RelativePosition},
                {SpecialPosition.StartRole, startRoleLabel.RelativePosition},
                {SpecialPosition.EndRole, endRoleLabel.RelativePosition}
            };

            LocationSizeMemento memento = LocationSizeMemento.ForRelation(bounds, startPoint, endPoint, startPos, endPos, controlPoints, specialPos);
            if (grip != null)
            {
                // The grip's label is kept in Data so the caller can tell which label the memento
                // belongs to.
                memento.Data = grip.Label;
            }
            return memento;
        }

        /// <summary>
        /// Each move helper passes the label's position saved at the start of the drag, together
        /// with the current drag span, and then recomputes the item bounds so the new label
        /// position is included. The memento from GetLayoutMemento always contains the four role
        /// and multiplicity keys these helpers read.
        /// </summary>
        private void MoveEndRole(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            endRoleLabel.Move(startLocation, endLocation, savedLSState.SpecialPositions[SpecialPosition.EndRole], savedLSState, gridSettings);
            UpdateBounds();
        }

        private void MoveStartRole(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            startRoleLabel.Move(startLocation, endLocation, savedLSState.SpecialPositions[SpecialPosition.StartRole], savedLSState, gridSettings);
            UpdateBounds();
        }

        private void MoveEndMultiplicity(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            endMultiplicityLabel.Move(startLocation, endLocation, savedLSState.SpecialPositions[SpecialPosition.EndMultiplicity], savedLSState, gridSettings);
            UpdateBounds();
        }

        private void MoveStartMultiplicity(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            startMultiplicityLabel.Move(startLocation, endLocation, savedLSState.SpecialPositions[SpecialPosition.StartMultiplicity], savedLSState, gridSettings);
            UpdateBounds();
        }

        /// <summary>
        /// The base grip action always runs first and its result is returned unchanged; the cases
        /// below only add label moves and role-label resizing.
        /// </summary>
        public override ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            ItemGrip result = base.DoGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
            switch (grip.Type)
            {
                case GripType.StartMultiplicity:
                    MoveStartMultiplicity(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.EndMultiplicity:
                    MoveEndMultiplicity(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.StartRole:
                    MoveStartRole(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.EndRole:
                    MoveEndRole(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                case GripType.LabelWidth:
                    if (grip.Label != null)
                    {
                        // Defaults to the name width, so a LabelWidth grip on any label other than
                        // the two role labels resizes as the name.
                        SpecialPosition widthProperty = SpecialPosition.Name;
                        if (grip.Label == startRoleLabel)
                            widthProperty = SpecialPosition.StartRoleWidth;
                        if (grip.Label == endRoleLabel)
                            widthProperty = SpecialPosition.EndRoleWidth;
                        grip.Label.Resize(widthProperty, startLocation, endLocation, savedLSState, gridSettings);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Adds the hash codes of the layout-relevant values. Because it is a sum, different
        /// layouts can produce the same value.
        /// </summary>
        protected override int GetLayoutHash()
        {
            int result = 0;
            if(Name != null)
            {
                result += Name.GetHashCode();
            }
            result += Stereotypes.Count.GetHashCode();
            result += ShowStereotypes.GetHashCode();
            result += ShowCustomId.GetHashCode();
            result += NameLabel.Position.GetHashCode();
            result += startRoleLabel.GetHashCode();
            result += endRoleLabel.GetHashCode();
            result += startMultiplicityLabel.GetHashCode();
            result += endMultiplicityLabel.GetHashCode();
            return result;
        }

        public override void Reverse()
        {
            // Reverses the drawn relation first and then the underlying association, so the
            // geometry and the roles change ends together.
            base.Reverse();
            ((UmlAssociation)ModelElement).Reverse();
        }

        public override void SetMemento(Memento memento)
        {
            base.SetMemento(memento);
            // Each label entry is applied only if present, so a memento without label data leaves
            // the labels where they are.
            if (memento is LocationSizeMemento)
            {
                LocationSizeMemento lsmemento = (LocationSizeMemento)memento;
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.StartRole))
                    startRoleLabel.RelativePosition = lsmemento.SpecialPositions[SpecialPosition.StartRole];
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.StartMultiplicity))
                    startMultiplicityLabel.RelativePosition = lsmemento.SpecialPositions[SpecialPosition.StartMultiplicity];
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.EndRole))
                    endRoleLabel.RelativePosition = lsmemento.SpecialPositions[SpecialPosition.EndRole];
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.EndMultiplicity))
                    endMultiplicityLabel.RelativePosition = lsmemento.SpecialPositions[SpecialPosition.EndMultiplicity];
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.StartRoleWidth))
                {
                    // A stored width of 0 means no fixed width, which restores automatic sizing
                    // for the start role label.
                    if (lsmemento.SpecialPositions[SpecialPosition.StartRoleWidth].X == 0)
                    {
                        startRoleLabel.Width = null;
                    }
                    else
                    {
                        startRoleLabel.Width = lsmemento.SpecialPositions[SpecialPosition.StartRoleWidth].X;
                    }
                }
                if (lsmemento.SpecialPositions.ContainsKey(SpecialPosition.EndRoleWidth))
                {
                    // Same rule for the end role: 0 restores automatic width, any other value
                    // fixes the width.
                    if (lsmemento.SpecialPositions[SpecialPosition.EndRoleWidth].X == 0)
                    {
                        endRoleLabel.Width = null;
                    }
                    else
                    {
                        endRoleLabel.Width = lsmemento.SpecialPositions[SpecialPosition.EndRoleWidth].X;
                    }
                }
                
            }
        }
    }
}
