/*
 * Adds a movable name label to a bordered diagram element. The label is stored as an offset from
 * the element's bounds location, so it follows the element when the bounds move. CalculateLayout
 * sizes the label around that point, stacks stereotype and tagged value boxes upward above it, and
 * clears a cached outline that is later rebuilt as the union of the base outline and the label.
 * Dragging the Name grip runs through DoGripAction to MoveName, which starts from the offset saved
 * in a layout memento, so GetLayoutMemento has to capture the offset before a drag begins.
 * SetMemento restores the same offset, and it is saved to and loaded from the "name-position" XML
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Concrete
{
    [Serializable]
    public abstract class ConcreteBorderNamedElement : ConcreteBorderElement
    {
        /// <summary>
        /// Cached union of the base outline and NameBounds, where null means stale; CalculateLayout
        /// resets it so the next OutlineBounds read recomputes it.
        /// </summary>
        private RectangleF? outlineBounds;

        public override bool IsRotationSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Offset of the name label's center from bounds.Location; the default places it 30 to the
        /// right of and 10 above the top-left corner.
        /// </summary>
        private PointF nameRelativePosition = new PointF(30, -10);
        public PointF NameRelativePosition
        {
            get { return nameRelativePosition; }
            set { nameRelativePosition = value; }
        }

        /// <summary>
        /// Absolute position derived from the offset, e.g. bounds at (100,50) with offset (30,-10)
        /// gives (130,40); setting it stores only the offset, so the label keeps its place relative
        /// to the element.
        /// </summary>
        public PointF NamePosition
        {
            get { return PointFExtension.Add(nameRelativePosition, bounds.Location); }
            set { nameRelativePosition = PointFExtension.Subtract(value, bounds.Location); }
        }

        public override RectangleF OutlineBounds
        {
            get
            {
                // Recomputed only after CalculateLayout has cleared the cache, so changes to
                // NameBounds show up here only after a layout pass.
                if (!outlineBounds.HasValue)
                {
                    RectangleF baseOutline = base.CalculateOutlineBounds();
                    outlineBounds = RectangleF.Union(baseOutline, NameBounds);
                }
                return outlineBounds.Value;
            }
        }

        protected ConcreteBorderNamedElement() : base()
        {   
        }

        public ConcreteBorderNamedElement(ModelElement item) : base(item)
        {      
        }

        public ConcreteBorderNamedElement(ModelElement item, RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// Centers NameBounds on NamePosition, then stacks stereotype boxes and after them tagged
        /// value boxes upward from the name's top edge.
        /// </summary>
        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            int MIN_NAME_SIZE_X = 50;
            int MIN_NAME_SIZE_Y = 20;

            // With wrapping off, 10000 is passed as the layout width, so the name is measured on a
            // single line in practice.
            int wrapCount = 0;
            if (Style.WrapNameText)
                wrapCount = Style.TextWrappingThreshold;
            else
                wrapCount = 10000;

            SizeF ns = drawer.Graphics.MeasureString(Name, Style.NameStyle.Font, wrapCount);
            // The box is the text width plus 10, at least 50 by 20; e.g. a 30 by 14 measurement
            // gives 50 by 20, spanning NamePosition.X-25 to NamePosition.X+25.
            float x = Math.Max(ns.Width + 10, MIN_NAME_SIZE_X);
            float y = Math.Max(ns.Height, MIN_NAME_SIZE_Y);

            NameBounds = new RectangleF(NamePosition.X - x / 2, NamePosition.Y - y / 2, x, y);
            // Running top edge: each entry is placed directly above the previous one, so the first
            // stereotype sits closest to the name and tagged values go above all stereotypes.
            float stringY = NameBounds.Y;

            if (AreStereotypesDisplayed)
            {
                if (stereotypesBounds.Count > 0)
                    stereotypesBounds.Clear();
                stereotypesBounds.Capacity = Stereotypes.Count;
                for (int i = 0; i < Stereotypes.Count; i++)
                {
                    String s = "«" + Stereotypes[i] + "»";
                    SizeF size = drawer.MeasureStereotypeString(Style, s, Style.TextWrappingThreshold);
                    stringY -= size.Height;
                    // Each box is centered horizontally over the name box by its measured width;
                    // the extra 5 only widens it to the right.
                    stereotypesBounds.Add(new RectangleF(NameBounds.Left + (NameBounds.Width - size.Width) / 2,
                                                          stringY,
                                                          size.Width + 5, 
                                                          size.Height));
                }
            }
            else if (stereotypesBounds.Count > 0)
                    stereotypesBounds.Clear();

            if (AreTaggedValuesDisplayed)
            {
                if (taggedValuesBounds.Count > 0)
                    taggedValuesBounds.Clear();
                taggedValuesBounds.Capacity = ModelElement.TaggedValues.Count;
                foreach (TaggedValue tv in ModelElement.TaggedValues)
                {
                    SizeF size = drawer.MeasureTaggedValueString(Style, tv.ToString(), Style.TextWrappingThreshold);
                    stringY -= size.Height;
                    taggedValuesBounds.Add(new RectangleF(NameBounds.Left + (NameBounds.Width - size.Width) / 2, 
                                                           stringY,
                                                           size.Width + 5, 
                                                           size.Height));
                }
            }

            // NameBounds may have changed, so the cached outline is dropped here and rebuilt on
            // demand.
            outlineBounds = null;
        }

        public override ItemGrip GetGripTypeAt(PointF location)
        {
            // The name box is tested before the base grips, so where the two overlap the Name grip
            // wins.
            if (NameBounds.Contains(location))
                return new ItemGrip(GripType.Name);
            return base.GetGripTypeAt(location);
        }

        public override ItemGrip DoGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, 
            LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            switch (grip.Type)
            {
                case GripType.Name:
                    MoveName(startLocation, endLocation, savedLSState, gridSettings);
                    break;
                default:
                    base.DoGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
                    break;
            }
            // The incoming grip is returned unchanged in both branches.
            return grip;
        }

        private void MoveName(PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState,
            GridSettings gridSettings)
        {
            // New offset is the offset saved at drag start plus the whole drag delta, snapped by
            // the grid, e.g. saved (30,-10) dragged by (12,5) gives (42,-5) before snapping;
            // starting from the saved value keeps repeated calls during one drag from adding up.
            nameRelativePosition = gridSettings.Apply(new PointF(
                savedLSState.SpecialPositions[SpecialPosition.Name].X + (endLocation.X - startLocation.X),
                savedLSState.SpecialPositions[SpecialPosition.Name].Y + (endLocation.Y - startLocation.Y)));
            // Forces a new layout so NameBounds follows the moved offset.
            InvalidateLayout();
        }

        protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
        {
            // The hit test covers the name label as well as the body; ignoreLabels is not
            // consulted.
            return NameBounds.Contains(point) || bounds.Contains(point);
        }

        public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            // Captures bounds together with the current name offset under SpecialPosition.Name,
            // which MoveName and SetMemento read back; the grip argument is not used.
            LocationSizeMemento changeMemento = new LocationSizeMemento(Bounds, PreferredBounds,
                new Dictionary<SpecialPosition, PointF>()
                    {
                        { SpecialPosition.Name, nameRelativePosition }
                    });

            return changeMemento;
        }

        public override void SetMemento(Memento memento)
        {
            base.SetMemento(memento);
            if (memento is LocationSizeMemento)
            {
                LocationSizeMemento lsm = (LocationSizeMemento)memento;
                // Mementos without a Name entry leave the current offset as it is.
                if (lsm.SpecialPositions.ContainsKey(SpecialPosition.Name))
                    this.nameRelativePosition = lsm.SpecialPositions[SpecialPosition.Name];
            }
        }

        protected override void SaveLayoutData(XmlTextWriter xw)
        {
            base.SaveLayoutData(xw);
            // Writes the relative offset, not the absolute position, so the label keeps its place
            // relative to the element when the file is reloaded.
            xw.WriteAttributeString("name-position", SimXmlWriter.PointToString(this.nameRelativePosition));
        }

        protected override void LoadLayout(XElement elem)
        {
            base.LoadLayout(elem);
            nameRelativePosition = SimXmlReader.PointFromString(XmlUtils.GetValue(elem.Attribute("name-position")));
        }
    }
}
