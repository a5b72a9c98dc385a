/*
 * Draws a banner-style ribbon: a central band with a notched tail piece and a small fold piece on
 * each side. Two model fractions shape it. Size scales with the smaller side and Offset with the
 * width; both are turned into whole pixel values here. Two extra grips let the user drag the size
 * and the offset. Their positions are refreshed whenever the outline path is built. Layout
 * mementos hold the grip points, and the fractions are rebuilt from them on restore.
 */
#region

using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using Graphics = System.Drawing.Graphics;
using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;

#endregion

namespace ElleRen.Core.DiagramItems.Drawing;

[Serializable]
public class ConcreteRibbon : DrawingItem<Ribbon>
{
    private PointF offsetPoint;
    private PointF sizePoint;

    /// <summary>
    /// Size fraction times the smaller side, truncated. For example, 0.1 on 200 by 100 gives 10.
    /// </summary>
    public int AbsoluteSize
    {
        get
        {
            var bounds = Bounds;
            var minimumSize = Math.Min(bounds.Width, bounds.Height);
            return (int)(ModelElement.Size * minimumSize);
        }
    }

    public ConcreteRibbon()
    {
    }

    public ConcreteRibbon(Ribbon item)
        : base(item)
    {
    }

    public ConcreteRibbon(Ribbon item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        return GetGraphicsPath();
    }

    public override GraphicsPath GetGraphicsPath()
    {
        // Each figure below uses size as the band's rolled-edge diameter, radius as its half, and
        // offset as the inset of the central band from each side.
        var size = AbsoluteSize;
        var offset = (int)(ModelElement.Offset * Width);
        var bounds = Bounds;
        // A size of zero or less yields an empty path, and then the grip points are not refreshed.
        if (size <= 0)
        {
            return new GraphicsPath();
        }

        // This is integer division: a size of 15 gives a radius of 7.
        var radius = size / 2;
        // Depth of the V notch cut into each tail end, capped at half the width.
        var linedist = Math.Min((bounds.Height - (size * 2)) / 2, bounds.Width / 2);
        var path = new GraphicsPath();

        // First figure: the left tail piece, from the left edge down past the band, with the notch
        // at its outer end.
        path.AddLine(bounds.X, bounds.Y + (size * 2), bounds.X + offset + size + radius,
            bounds.Y + (size * 2));
        path.AddLine(bounds.X + offset + size + radius, bounds.Y + (size * 2),
            bounds.X + offset + size + radius, bounds.Bottom - radius);
        path.AddArc(bounds.X + offset + radius, bounds.Bottom - size, size, size, 0, 90);
        path.AddLine(bounds.X + offset + size, bounds.Bottom, bounds.X, bounds.Bottom);
        path.AddLine(bounds.X, bounds.Bottom, bounds.X + linedist, bounds.Bottom - linedist);
        path.AddLine(bounds.X + linedist, bounds.Bottom - linedist, bounds.X,
            bounds.Y + (size * 2));
        path.CloseFigure();

        // Second figure: the small left fold between the band's lower edge and the tail.
        path.AddLine(bounds.X + offset + radius, bounds.Bottom - (size * 2),
            bounds.X + offset + size + radius, bounds.Bottom - (size * 2));
        path.AddLine(bounds.X + offset + size + radius, bounds.Bottom - (size * 2),
            bounds.X + offset + size + radius, bounds.Bottom - radius);
        path.AddArc(bounds.X + offset + radius, bounds.Bottom - size, size, size, 0, -90);
        path.AddArc(bounds.X + offset, bounds.Bottom - (size * 2), size, size, 90, 180);
        path.CloseFigure();

        // Third figure: the central band with rounded corners, spanning offset to width minus
        // offset.
        path.AddArc(bounds.X + offset, bounds.Y, size, size, 180, 90);
        path.AddLine(bounds.X + offset + radius, bounds.Y, bounds.Right - offset - radius, bounds.Y);
        path.AddArc(bounds.Right - offset - size, bounds.Y, size, size, 270, 90);
        path.AddLine(bounds.Right - offset, bounds.Y + radius, bounds.Right - offset,
            bounds.Bottom - (size * 2) + radius);
        path.AddArc(bounds.Right - offset - size, bounds.Bottom - (size * 2), size, size, 0, -90);
        path.AddLine(bounds.Right - offset - radius, bounds.Bottom - (size * 2),
            bounds.X + offset + radius, bounds.Bottom - (size * 2));
        path.AddArc(bounds.X + offset, bounds.Bottom - (size * 2), size, size, 270, -90);
        path.AddLine(bounds.X + offset, bounds.Bottom - (size * 2) + radius, bounds.X + offset,
            bounds.Y + radius);
        path.CloseFigure();

        // Fourth and fifth figures mirror the tail and the fold on the right side.
        path.AddLine(bounds.Right, bounds.Y + (size * 2), bounds.Right - offset - size - radius,
            bounds.Y + (size * 2));
        path.AddLine(bounds.Right - offset - size - radius, bounds.Y + (size * 2),
            bounds.Right - offset - size - radius, bounds.Bottom - radius);
        path.AddArc(bounds.Right - offset - size - radius, bounds.Bottom - size, size, size, 180,
            -90);
        path.AddLine(bounds.Right - offset - size, bounds.Bottom, bounds.Right, bounds.Bottom);
        path.AddLine(bounds.Right, bounds.Bottom, bounds.Right - linedist, bounds.Bottom - linedist);
        path.AddLine(bounds.Right - linedist, bounds.Bottom - linedist, bounds.Right,
            bounds.Y + (size * 2));
        path.CloseFigure();

        path.AddLine(bounds.Right - offset - radius, bounds.Bottom - (size * 2),
            bounds.Right - offset - size - radius, bounds.Bottom - (size * 2));
        path.AddLine(bounds.Right - offset - size - radius, bounds.Bottom - (size * 2),
            bounds.Right - offset - size - radius, bounds.Bottom - radius);
        path.AddArc(bounds.Right - offset - radius - size, bounds.Bottom - size, size, size, 180,
            90);
        path.AddArc(bounds.Right - offset - size, bounds.Bottom - (size * 2), size, size, 90, -180);
        path.CloseFigure();

        // Keeps the grip points in step with the shape just built.
        RecalculatePoints();
        return path;
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var size = AbsoluteSize;
        var offset = (int)(ModelElement.Offset * Width);

        // Painting goes through the drawer with the same offset and size; it does not use the path
        // above.
        drawer.DrawRibbon(param, style, Bounds, offset, size);
        DrawText(drawer);
    }

    public override List<PlacedItemGrip> GetCustomGrips()
    {
        var grips = base.GetCustomGrips();
        grips.Add(new PlacedItemGrip(new ItemGrip(GripType.Special1, false), sizePoint));
        grips.Add(new PlacedItemGrip(new ItemGrip(GripType.Special2, false), offsetPoint));
        return grips;
    }

    private void RecalculatePoints()
    {
        var b = Bounds;
        var offset = ModelElement.Offset * Width;
        // The offset grip sits on the bottom edge at the band's left inset; the size grip sits
        // above it by the absolute size.
        offsetPoint = new PointF(b.Left + offset, b.Bottom);
        var size = AbsoluteSize;
        sizePoint = new PointF(b.X + offset, b.Bottom - size);
    }

    protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation,
        LocationSizeMemento? savedLSState, GridSettings? gridSettings, ChangeBoundsSettings settings)
    {
        var result = grip;

        if (grip.Type == GripType.Special1)
        {
            MoveSizePoint(startLocation, endLocation, savedLSState, gridSettings);
            return result;
        }

        if (grip.Type == GripType.Special2)
        {
            MoveOffsetPoint(startLocation, endLocation, savedLSState, gridSettings);
            return result;
        }

        return base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
    }

    public override LocationSizeMemento GetLayoutMemento(ItemGrip? grip)
    {
        var memento = base.GetLayoutMemento(grip);
        // Stores the grip points, not the fractions; SetMemento turns them back into fractions.
        memento.AddSpecialPosition(SpecialPosition.ShapeParameter1, sizePoint);
        memento.AddSpecialPosition(SpecialPosition.ShapeParameter2, offsetPoint);
        return memento;
    }

    public override void SetMemento(Memento memento)
    {
        // The base restores the bounds first; the fractions are then derived from the memento's
        // own bounds.
        base.SetMemento(memento);

        if (memento is LocationSizeMemento)
        {
            var lsmemento = (LocationSizeMemento)memento;
            if (lsmemento.SpecialPositions.Count > 0)
            {
                sizePoint = lsmemento.GetSpecialPosition(SpecialPosition.ShapeParameter1);
                offsetPoint = lsmemento.GetSpecialPosition(SpecialPosition.ShapeParameter2);
                var b = lsmemento.Bounds;
                // For example, with bounds height 100 and the size point 20 above the bottom, Size
                // becomes 0.2.
                ModelElement.Size = Math.Abs(b.Bottom - sizePoint.Y) / b.Height;
                ModelElement.Offset = Math.Abs(offsetPoint.X - b.X) / b.Width;
            }
        }
    }

    private void MoveOffsetPoint(PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState,
        GridSettings gridSettings)
    {
        var b = Bounds;
        // Drag result is the saved offset point plus the pointer delta, snapped to the grid.
        var p = gridSettings.Apply(new PointF(
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeParameter2).X + (endLocation.X - startLocation.X),
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeParameter2).Y + (endLocation.Y - startLocation.Y)));

        // The offset is kept at least 5 units and at most where half the width minus 1.5 sizes
        // allows. For example, with width 200 and size 10, the cap is 85/200 = 0.425 and a point
        // 40 in gives 0.2.
        ModelElement.Offset = Math.Min((b.Width / 2 - AbsoluteSize * 1.5f) / b.Width,
            Math.Max(5, p.X - b.X) / b.Width);
        RecalculatePoints();
    }

    private void MoveSizePoint(PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState,
        GridSettings gridSettings)
    {
        var b = Bounds;
        var p = gridSettings.Apply(new PointF(
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeParameter1).X + (endLocation.X - startLocation.X),
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeParameter1).Y + (endLocation.Y - startLocation.Y)));

        // The height above the bottom is kept between 5 units and a quarter of the height, then
        // stored as a fraction of height. For example, with height 100 and a point 20 up, the
        // result is 0.2.
        ModelElement.Size = Math.Min(b.Height / 4, Math.Max(5, b.Bottom - p.Y)) / b.Height;
        RecalculatePoints();
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
}
