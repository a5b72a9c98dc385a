/*
 * Draws a diagram mock-up of a combo box: a rounded body, a button on the right with a down arrow,
 * the name caption and, when open, a drop-down list placed relative to the body. The list's
 * position and size are kept as ratios of the body's size and turned into absolute rectangles
 * during layout and outline calculation. They are also turned into two grip points that the user
 * can drag. Dragging converts screen points back into ratios, and layout mementos record both the
 * points and the ratios for undo. In simulation a mouse press toggles the list, and the three
 * drop-down settings are saved under a "combo-box" XML element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteComboBox : ConcreteUIObject, IGuiSimulableElement
    {
        /// <summary>
        /// Unscaled button width; layout and auto-size multiply it by Style.CapSize, and the
        /// default height reuses it so the button starts out square.
        /// </summary>
        private const float buttonWidth = 20f;

        /// <summary>
        /// Set only by CalculateLayoutInternal, so drawing depends on layout having run first.
        /// </summary>
        private RectangleF buttonBounds;

        /// <summary>
        /// Absolute rectangle of the open list, rebuilt by both CalculateLayoutInternal and
        /// CalculateOutlineBounds; drawing and hit-testing read whichever value was computed last.
        /// </summary>
        private RectangleF dropDownListBounds;
        /// <summary>
        /// Absolute top-left corner of the list, used as the Special1 grip location; set by
        /// RecalculatePoints or restored from a memento.
        /// </summary>
        private PointF dropDownListPositionPoint;
        /// <summary>
        /// Absolute bottom-right corner of the list, used as the Special2 grip location.
        /// </summary>
        private PointF dropDownListSizePoint;
        private bool showDropDown;

        [Comparable, ModelPart]
        public bool ShowDropDown
        {
            get => showDropDown;
            set
            {
                // Unchanged values and locked items are ignored; the outline is invalidated
                // because CalculateOutlineBounds includes the list only while it is open.
                if (showDropDown != value && !IsLocked())
                {
                    MarkAsChanged();
                    showDropDown = value;
                    OnPropertyChanged(value, nameof(ShowDropDown));
                    InvalidateOutlineBounds();
                }
            }
        }

        /// <summary>
        /// X is a fraction of body width measured from the left edge, Y a fraction of body height
        /// measured below the bottom edge; e.g. body (10,10,150,20) with (0.2,0.5) puts the list's
        /// top-left at (40,40).
        /// </summary>
        private PointF dropDownPosition = new(0, 0);
        [Comparable, ModelPart]
        public PointF DropDownPosition
        {
            get => dropDownPosition;
            set
            {
                if (dropDownPosition != value && !IsLocked())
                {
                    MarkAsChanged();
                    dropDownPosition = value;
                    // The outline is not invalidated here; the grip-drag methods call
                    // InvalidateOutlineBounds themselves after assigning.
                    OnPropertyChanged(value, nameof(DropDownPosition));
                }
            }
        }

        /// <summary>
        /// Width is a fraction of body width while Height is absolute; the default (1,200) means as
        /// wide as the body and 200 high, and SaveDetails omits the attribute when it equals this
        /// default.
        /// </summary>
        private SizeF dropDownSize = new(1, 200);
        [Comparable, ModelPart]
        public SizeF DropDownSize
        {
            get => dropDownSize;
            set
            {
                if (dropDownSize != value && !IsLocked())
                {
                    MarkAsChanged();
                    dropDownSize = value;
                    OnPropertyChanged(value, nameof(DropDownSize));
                }
            }
        }

        public bool SupportAutoHoverStyle => false;

        protected ConcreteComboBox()
        {
        }

        public ConcreteComboBox(UIComboBox obj)
            : base(obj)
        {
        }

        public ConcreteComboBox(UIComboBox obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // 150 wide, and as high as the unscaled button width.
            return new RectangleF(0, 0, 150, buttonWidth);
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            UIComboBox comboBox = (UIComboBox)ModelElement;

            // Corner radius is 2 plus the style's modifier, clamped at zero; a modifier of -5
            // gives square corners.
            int cornersRounding = (int)Math.Max(0, 2 + style.RoundingModifier);

            GraphicsPath path = DrawingUtils.GetRoundRectPath(Bounds, cornersRounding);

            // Shadow, background, then border, so that each layer paints over the one before it.
            drawer.DrawPathShadow(style, path, Bounds);
            drawer.DrawPathBackground(style, path, Bounds);
            drawer.DrawPathBorder(style, path, Bounds);

            //draw a box around the button
            GraphicsPath gpButton = DrawingUtils.GetRoundRectPath(buttonBounds, cornersRounding);
            drawer.DrawPathBackground(style, gpButton, buttonBounds);
            drawer.DrawPathBorder(style, gpButton, buttonBounds);

            //draw the down arrow
            PointF[] points =
            [
                new(buttonBounds.X + 3f, buttonBounds.Y + buttonBounds.Height * 0.375f),
                new(buttonBounds.Right - 2f, buttonBounds.Y + buttonBounds.Height * 0.375f),
                new(buttonBounds.X + buttonBounds.Width / 2f, buttonBounds.Y + buttonBounds.Height * 0.625f)
            ];
            // Triangle from 3 px inside the left edge to 2 px inside the right edge at 37.5% of
            // the height, with its apex centred at 62.5%; for a 20-high button it spans y+7.5 to
            // y+12.5.
            drawer.FillPolygon(style.TextStyle.Brush, points);

            DrawNameCaption(drawer, param, Name, NameBounds);
            // The list is drawn before the disabled overlay, but that overlay fills only the body
            // path, so the list is not greyed.
            DrawDropDownList(drawer, param, style, comboBox);

            if (comboBox.Disabled)
            {
                // Gray with alpha 128, so the body shows through at half strength.
                SolidBrush sb = new(Color.FromArgb(128, Color.Gray));
                drawer.FillPath(sb, path);
            }
        }

        private void DrawDropDownList(DiagramDrawer drawer, DrawingParameters param, ItemStyle style,
            UIComboBox comboBox)
        {
            if (!ShowDropDown)
            {
                return;
            }
            IList<string> list = GetTextItems();
            // Each row is the font height plus the vertical field padding.
            int itemHeight = style.TextStyle.Font.Height + style.FieldPadding.Vertical;
            RectangleF usedListBounds = DrawingUtils.DeflateRectangle(dropDownListBounds, style.Padding);

            // Connector lines join the body's bottom corners to the list's top corners.
            if (style.LabelConnectorsVisible)
            {
                drawer.DrawLine(style.LabelConnector.BorderPen, new PointF(Bounds.X, Bounds.Bottom),
                    new PointF(dropDownListBounds.X, dropDownListBounds.Y));
                drawer.DrawLine(style.LabelConnector.BorderPen, new PointF(Bounds.Right, Bounds.Bottom),
                    new PointF(dropDownListBounds.Right, dropDownListBounds.Y));
            }
            DrawRectangle(drawer, param, dropDownListBounds);

            // Clipping to the list rectangle keeps captions of partly visible rows inside it;
            // ResetClip at the end restores normal drawing.
            drawer.Graphics.SetClip(drawer.RectangleToScreen(dropDownListBounds));

            int fieldPadding = style.FieldPadding.Top;
            // The float comparison counts a partial last row: a padded height of 190 with 20-high
            // rows gives i = 0..9, and the tenth row is cut off by the clip.
            for (int i = 0; i < usedListBounds.Height / itemHeight; i++)
            {
                RectangleF itemRect = new(usedListBounds.X, usedListBounds.Y + i * itemHeight + fieldPadding,
                    usedListBounds.Width, itemHeight);
                // Rows past the item count stay blank, so a long list shows only its first entries
                // and a short one leaves empty space.
                if ((list == null && i < comboBox.ListItems.Count) ||
                    (list != null && i < list.Count))
                {
                    string caption = list != null && i < list.Count ? list[i] : "";
                    DrawCaption(drawer, param, caption, itemRect);
                }
            }

            drawer.Graphics.ResetClip();
        }

        public override List<PlacedItemGrip> GetCustomGrips()
        {
            // Drop-down grips exist only while the list is open: Special2 at the size point and
            // Special1 at the position point, both with index 0.
            List<PlacedItemGrip> gripList = base.GetCustomGrips();
            if (ShowDropDown)
            {
                gripList.Add(new PlacedItemGrip(new ItemGrip(GripType.Special2, 0), dropDownListSizePoint));
                gripList.Add(new PlacedItemGrip(new ItemGrip(GripType.Special1, 0), dropDownListPositionPoint));
            }
            return gripList;
        }

        private IList<string> GetTextItems()
        {
            UIComboBox comboBox = (UIComboBox)ModelElement;
            // Texts from a bound model take precedence; with no model, or a null result, the combo
            // box's own ListItems are used.
            IList<string> list = comboBox.Model?.GetEnumeratedTexts();
            list ??= comboBox.ListItems;
            return list;
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            LayoutCalculationInfo info = base.CalculateLayoutInternal(drawer);
            // The button spans the full body height at the right edge, with its width scaled by
            // CapSize.
            float buttonActualWidth = buttonWidth * Style.CapSize;
            RectangleF usedBounds = Bounds;

            RectangleF pointsBounds = DrawingUtils.DeflateRectangle(usedBounds, Style.Padding);
            buttonBounds = new RectangleF(usedBounds.Right - buttonActualWidth, usedBounds.Y, buttonActualWidth, usedBounds.Height);
            // The caption area is the padded body minus the button width.
            NameBounds = new RectangleF(pointsBounds.X, pointsBounds.Y, pointsBounds.Width - buttonBounds.Width, pointsBounds.Height);

            //calculate dropdown list's bounds:
            PointF dropDownPosition = DropDownPosition;
            SizeF dropDownSize = DropDownSize;
            // Same formula as CalculateOutlineBounds, but computed whether or not the list is
            // shown.
            dropDownListBounds = new RectangleF(usedBounds.X + usedBounds.Width * dropDownPosition.X,
                usedBounds.Bottom + usedBounds.Height * dropDownPosition.Y,
                usedBounds.Width * dropDownSize.Width,
                dropDownSize.Height);

            return info;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
        {
            // A concrete element is accepted if its model element passes the overload below; a
            // null element passes null, which that overload accepts only for the name "Model".
            if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
            {
                return true;
            }
            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
        {
            // Enumerated-data elements are accepted unnamed or for "Model", and a null element is
            // accepted only when the name is "Model".
            if ((element is IElementWithEnumeratedData && (name == null || name == "Model")) ||
                (element == null && name == "Model"))
            {
                return true;
            }
            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new PointF())
        {
            if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            {
                // Only an enumerated-data element replaces Model, and the result carries the
                // property name, the previous model and the combo box; a null element passes the
                // check but falls through to the base handling.
                if (element is IElementWithEnumeratedData ewed)
                {
                    UIComboBox comboBox = (UIComboBox)ModelElement;
                    IElementWithEnumeratedData oldElement = comboBox.Model;
                    comboBox.Model = ewed;
                    return new DropElementResult("Model", oldElement, comboBox);
                }
            }
            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        private void RecalculatePoints()
        {
            RectangleF bounds = Bounds;
            // Body (10,10,150,20), position (0.2,0.5) and size (1,200) give a position point of
            // (40,40) and a size point of (190,240).
            dropDownListPositionPoint = new PointF(bounds.X + dropDownPosition.X * bounds.Width, bounds.Bottom + dropDownPosition.Y * bounds.Height);
            dropDownListSizePoint = new PointF(dropDownListPositionPoint.X + dropDownSize.Width * bounds.Width, dropDownListPositionPoint.Y + dropDownSize.Height);
        }

        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            LocationSizeMemento memento = base.GetLayoutMemento(grip);
            // Points are refreshed first so that the memento holds grip positions matching the
            // current bounds; the ratios are stored as well so SetMemento can restore them.
            RecalculatePoints();
            memento.AddSpecialPosition(SpecialPosition.ShapeSpecialPoint1, dropDownListPositionPoint);
            memento.AddSpecialPosition(SpecialPosition.ShapeSpecialPoint2, dropDownListSizePoint);
            memento.AddSpecialPosition(SpecialPosition.ShapeParameter1, DropDownPosition);
            memento.AddSpecialPosition(SpecialPosition.ShapeParameter2, new PointF(DropDownSize.Width, DropDownSize.Height));
            return memento;
        }

        public override void SaveDetails(SimXmlWriter writer)
        {
            base.SaveDetails(writer);
            XmlTextWriter w = writer.MainWriter;
            w.WriteStartElement("combo-box");
            // Each attribute is written only when it differs from the field's initial value.
            if (showDropDown)
            {
                w.WriteAttributeString("show", XmlUtils.BooleanToString(showDropDown));
            }
            if (!dropDownPosition.IsEmpty)
            {
                w.WriteAttributeString("drop-down-position", XmlUtils.PointToString(dropDownPosition));
            }
            if (dropDownSize.Width != 1 || dropDownSize.Height != 200)
            {
                w.WriteAttributeString("drop-down-size", XmlUtils.SizeToString(dropDownSize));
            }
            w.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            base.LoadItemDetails(reader, xElem);
            XElement cb = xElem.Element("combo-box");
            if (cb != null)
            {
                // Fields are assigned directly, bypassing the setters, so loading skips the lock
                // check, change marking and property notifications.
                showDropDown = XmlUtils.GetBooleanValue(cb.Attribute("show"), false);
                dropDownPosition = XmlUtils.PointFromString(XmlUtils.GetValue(cb.Attribute("drop-down-position")));
                dropDownSize = XmlUtils.SizeFromString(XmlUtils.GetValue(cb.Attribute("drop-down-size")));
            }
        }

        protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            ItemGrip newGrip = grip;
            // Special1 drags move the list and Special2 drags resize it; both return the grip
            // unchanged and skip the base grip handling.
            if (grip.Type == GripType.Special1)
            {
                MoveDropDownPositionPoint(grip.PointIndex, startLocation, endLocation, savedLSState, gridSettings);
                return newGrip;
            }
            if (grip.Type == GripType.Special2)
            {
                MoveDropDownSizePoint(grip.PointIndex, startLocation, endLocation, savedLSState, gridSettings);
                return newGrip;
            }
            InvalidateOutlineBounds();
            return base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        }

        private void MoveDropDownPositionPoint(int index, PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            // The new point is the grip's saved start position plus the mouse delta, snapped to
            // the grid; basing it on the saved state keeps the drag relative to where it began.
            PointF point = gridSettings.Apply(new PointF(
                savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1).X + (endLocation.X - startLocation.X),
                savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1).Y + (endLocation.Y - startLocation.Y)));
            RectangleF bounds = Bounds;
            // This inverts RecalculatePoints: the point (55,50) on body (10,10,150,20) gives
            // ((55-10)/150, (50-30)/20) = (0.3, 1.0).
            DropDownPosition = new PointF((point.X - bounds.X) / bounds.Width, (point.Y - bounds.Bottom) / bounds.Height);
            InvalidateOutlineBounds();
            RecalculatePoints();
        }

        private void MoveDropDownSizePoint(int index, PointF startLocation, PointF endLocation,
            LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            PointF point = gridSettings.Apply(new PointF(
                savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint2).X + (endLocation.X - startLocation.X),
                savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint2).Y + (endLocation.Y - startLocation.Y)));
            RectangleF bounds = Bounds;
            // Width is measured from the current position point and divided by body width, while
            // height stays absolute; the point (190,240) with position point (40,40) and width 150
            // gives (1.0, 200).
            DropDownSize = new SizeF((point.X - dropDownListPositionPoint.X) / bounds.Width, point.Y - dropDownListPositionPoint.Y);
            InvalidateOutlineBounds();
            // Refreshing the points moves the grips to the new list corners.
            RecalculatePoints();
        }

        public override void SetMemento(Memento memento)
        {
            base.SetMemento(memento);
            if (memento is LocationSizeMemento lsm)
            {
                // The grip points are restored directly, while the ratios go through the setters,
                // so a locked item keeps its current ratios.
                dropDownListPositionPoint = lsm.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1);
                dropDownListSizePoint = lsm.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint2);
                DropDownPosition = lsm.GetSpecialPosition(SpecialPosition.ShapeParameter1);
                DropDownSize = new SizeF(lsm.GetSpecialPosition(SpecialPosition.ShapeParameter2));
            }
        }

        protected override RectangleF CalculateOutlineBounds()
        {
            RectangleF rect = Bounds;
            RectangleF overAllBounds = rect;
            // The outline grows to the union of body and list only while the list is open.
            if (ShowDropDown)
            {
                PointF dropDownPosition = DropDownPosition;
                SizeF dropDownSize = DropDownSize;
                dropDownListBounds = new RectangleF(rect.X + rect.Width * dropDownPosition.X,
                    rect.Bottom + rect.Height * dropDownPosition.Y,
                    rect.Width * dropDownSize.Width,
                    dropDownSize.Height);
                overAllBounds = RectangleF.Union(overAllBounds, dropDownListBounds);
            }
            return overAllBounds;
        }

        public override bool ContainsPoint(Point point, bool ignoreLabels)
        {
            // An open list counts as part of the element for hit-testing, using its last computed
            // rectangle.
            if (showDropDown && dropDownListBounds.Contains(point))
            {
                return true;
            }
            return base.ContainsPoint(point, ignoreLabels);
        }

        public override void OnBoundsChanged(RectangleF previousBounds)
        {
            base.OnBoundsChanged(previousBounds);
            RecalculatePoints();
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            UIComboBox comboBox = (UIComboBox)ModelElement;
            // The name area is checked first; when the list is open, any other point returns the
            // multi-line "List" field holding the combo box's list text.
            if (NameBounds.Contains(location))
            {
                return GetNameField();
            }
            if (showDropDown)
            {
                string value = comboBox.ListToString();
                return DiagramNavigableField.GetMultiLineTextField(this, null, "List", value, Rectangle.Round(dropDownListBounds), false);
            }
            return null;
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            RectangleF r = base.GetAutoSize(drawer, includeNested, maxWidth, useCurrentSizeAsDefault);
            // The scaled button width is added to the base auto-size so the button does not cover
            // the text.
            r.Width += ConcreteComboBox.buttonWidth * Style.CapSize;
            return r;
        }

        public void MouseDown(SimulationContext context, PointF location, GuiSimulationMouseButton button)
        {
            // A press of any mouse button toggles the list.
            DoDefaultAction(context);
        }

        public void MouseMove(SimulationContext context, PointF location, GuiSimulationMouseButton button)
        {
        }

        public void MouseUp(SimulationContext context, PointF location, GuiSimulationMouseButton button)
        {
        }

        public void KeyDown(SimulationContext context, Keys keys)
        {
        }

        public void KeyUp(SimulationContext context, Keys keys)
        {
        }

        public void DoubleClick(SimulationContext context, PointF location, GuiSimulationMouseButton button)
        {
        }

        public void DoDefaultAction(SimulationContext simulationContext)
        {
            // Toggling goes through the setter, so a locked item does not change and the outline
            // is invalidated.
            ShowDropDown = !ShowDropDown;
        }
    }
}
