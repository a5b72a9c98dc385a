/*
 * Draws a prohibition-sign shape whose ring thickness is a model fraction between 0 and 1 of half
 * the smaller side. One extra grip sits along the ring at a point derived from that fraction.
 * Dragging it turns its distance from the center back into a new fraction. The grip point is
 * recomputed whenever the sign is drawn or its path is requested. Layout mementos carry both the
 * grip point and the fraction so a drag can be undone.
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
public class ConcreteProhibitionSign : DrawingItem<ProhibitionSign>
{
    /// <summary>
    /// Position of the thickness grip, valid as of the last RecalculatePoints call.
    /// </summary>
    private PointF thicknessPoint;

    protected ConcreteProhibitionSign()
    {
    }

    public ConcreteProhibitionSign(ProhibitionSign item)
        : base(item)
    {
    }

    public ConcreteProhibitionSign(ProhibitionSign item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 150, 150);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawProhibitionSign(drawer, param);
        DrawText(drawer);
    }

    public override List<PlacedItemGrip> GetCustomGrips()
    {
        var grips = base.GetCustomGrips();
        // Reads the point stored by the last draw or path request.
        grips.Add(new PlacedItemGrip(new ItemGrip(GripType.Special1, false), thicknessPoint));
        return grips;
    }

    private void DrawProhibitionSign(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var b = Bounds;
        RecalculatePoints();
        // The path also refreshes the grip point first, so the grip matches what is painted.
        var path = b.GetProhibitionSignPath(ModelElement.Thickness);
        drawer.DrawPathShadow(style, path, b);
        drawer.DrawPathBackground(style, path, b);
        drawer.DrawPathBorder(style, path, b);
    }

    private void RecalculatePoints()
    {
        var b = Bounds;
        // Half the smaller side is the sign's radius. With 150 by 150 bounds it is 75, so
        // thickness 0.4 puts the grip 30 from the center.
        var size = Math.Min(b.Width, b.Height) / 2;
        // The grip point is moved from the center by direction 225 as passed to MoveFromPoint.
        thicknessPoint = b.GetCenterOfRectangle().MoveFromPoint(225, size * ModelElement.Thickness);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
    {
    }

    public override ItemGrip? GetGripTypeAt(PointF location)
    {
        return base.GetGripTypeAt(location);
    }

    protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation,
        LocationSizeMemento? savedLSState, GridSettings? gridSettings, ChangeBoundsSettings settings)
    {
        var result = grip;

        if (grip.Type == GripType.Special1)
        {
            // The thickness grip returns the grip unchanged; other grips fall through to the base.
            MoveThicknessPoint(startLocation, endLocation, savedLSState, gridSettings);
            return result;
        }

        return base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
    }

    public override LocationSizeMemento GetLayoutMemento(ItemGrip? grip)
    {
        var memento = base.GetLayoutMemento(grip);
        memento.AddSpecialPosition(SpecialPosition.ShapeSpecialPoint1, thicknessPoint);
        // The thickness fraction is packed into the X of a point because special positions hold
        // points.
        memento.AddSpecialPosition(SpecialPosition.ShapeParameter1,
            new PointF(ModelElement.Thickness, 0));
        return memento;
    }

    public override void SetMemento(Memento memento)
    {
        // The base restores bounds first; the special positions then restore the grip and
        // thickness.
        base.SetMemento(memento);

        if (memento is LocationSizeMemento)
        {
            var lsmemento = (LocationSizeMemento)memento;
            if (lsmemento.SpecialPositions.Count > 0)
            {
                thicknessPoint = lsmemento.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1);
                ModelElement.Thickness =
                    lsmemento.GetSpecialPosition(SpecialPosition.ShapeParameter1).X;
                var b = Bounds;
            }
        }
    }

    private void MoveThicknessPoint(PointF startLocation, PointF endLocation,
        LocationSizeMemento savedLSState, GridSettings gridSettings)
    {
        var b = Bounds;
        // The new grip spot is the spot saved at drag start plus the pointer delta, snapped to the
        // grid.
        var p = gridSettings.Apply(new PointF(
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1).X + (endLocation.X - startLocation.X),
            savedLSState.GetSpecialPosition(SpecialPosition.ShapeSpecialPoint1).Y +
            (endLocation.Y - startLocation.Y)));

        // Distance from the center over the radius, clamped to 0 to 1. For example, 30 from the
        // center on 150 by 150 bounds gives 30/75 = 0.4, and anything past the radius gives 1.
        ModelElement.Thickness =
            Math.Max(0, Math.Min(1, (float)b.GetCenterOfRectangle().GetPointDistance(p) /
                                    (Math.Min(b.Width, b.Height) / 2)));

        RecalculatePoints();
    }

    public override GraphicsPath GetGraphicsPath()
    {
        RecalculatePoints();
        var path = Bounds.GetProhibitionSignPath(ModelElement.Thickness);
        return path;
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        // The outline used for hit and outline work is the same shape that is drawn.
        return GetGraphicsPath();
    }

    public override string GetIconKey()
    {
        return "Drawing.ProhibitionSign";
    }
}
