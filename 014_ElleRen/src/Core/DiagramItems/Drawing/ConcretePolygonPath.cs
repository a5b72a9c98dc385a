/*
 * Keeps an on-screen copy of a polygon-path model's shapes, scaled from the model's stored
 * polygons into the item's current bounds. The copy is rebuilt lazily and is tied to the bounds
 * and the stored polygons' version it was built for. Point grips edit a single vertex. The edit
 * goes into the on-screen copy, is mapped back into the model's coordinate space, and then the
 * item's bounds are reset to the box around all polygons. Layout mementos record one vertex so
 * that a drag can be undone.
 */
#region

using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.PropertyStore;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Importing.XmlHandlers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using Graphics = System.Drawing.Graphics;
using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
using Point = System.Drawing.Point;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;

#endregion

namespace ElleRen.Core.DiagramItems.Drawing;

[Serializable]
public class ConcretePolygonPath : DrawingItem<PolygonPath>
{
    /// <summary>
    /// Scaled copies of the model's polygons, in diagram coordinates; drawing and grip handling
    /// read this list directly.
    /// </summary>
    private List<PointF[]> polygons = [];

    /// <summary>
    /// Cache key: the bounds and the stored-polygons version the list was last built for.
    /// </summary>
    private RectangleF polygonsCalculatedForBounds;
    private long polygonsVersion;

    public override string TypeName => "drawing-polygon-path";

    [Comparable]
    public IList<PointF[]> Polygons
    {
        get
        {
            // Rebuilds on read, so callers of the property never see shapes from stale bounds or
            // an older polygon version.
            if (polygonsCalculatedForBounds != Bounds || polygonsVersion != ModelElement.OriginalPolygons.Version)
            {
                UpdatePolygons();
            }

            return polygons;
        }
    }

    protected ConcretePolygonPath()
    {
    }

    public ConcretePolygonPath(PolygonPath item)
        : base(item)
    {
    }

    public ConcretePolygonPath(PolygonPath item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    public override void InitializeLists()
    {
        base.InitializeLists();
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var path = GetGraphicsPath();
        var rect = Bounds;

        drawer.DrawPathShadow(style, path, rect);
        drawer.DrawPathBackground(style, path, rect);
        drawer.DrawPathBorder(style, path, rect);

        DrawText(drawer);
    }

    public override void SetDefaultSize()
    {
    }

    public override void OnBoundsChanged(RectangleF previousBounds)
    {
        base.OnBoundsChanged(previousBounds);
        UpdatePolygons();
    }

    protected override void UpdateLayout(DiagramDrawer drawer)
    {
        base.UpdateLayout(drawer);
        UpdatePolygons();
    }

    public void UpdatePolygons()
    {
        // Skips the rebuild when neither the bounds nor the model polygons changed since the last
        // pass.
        if (polygonsCalculatedForBounds == Bounds && polygonsVersion == ModelElement.OriginalPolygons.Version)
        {
            return;
        }

        // The keys are stored before the guard below, so a rejected size is not retried until the
        // bounds or version change again; the old shapes stay in the list.
        polygonsCalculatedForBounds = Bounds;
        polygonsVersion = ModelElement.OriginalPolygons.Version;

        if (ModelElement.OriginalPolygons != null)
        {
            var b = Bounds;
            // The offset is the change in position and the size is the change in width and height
            // between the model's original bounds and the current bounds. For example, original
            // 0,0,40,20 against current 100,50,200,100 gives offset 100,50 and size 160,80.
            var offset = new PointF(b.X - ModelElement.OriginalBounds.X,
                b.Y - ModelElement.OriginalBounds.Y);
            var size = new SizeF(b.Width - ModelElement.OriginalBounds.Width,
                b.Height - ModelElement.OriginalBounds.Height);

            // Zero or negative sizes leave the previous shapes untouched instead of clearing them.
            if (b.Width > 0 && b.Height > 0 && b.Width + size.Width != 0 && b.Height + size.Height != 0)
            {
                polygons.Clear();
                foreach (var polygon in ModelElement.OriginalPolygons)
                {
                    polygons.Add(polygon.OffsetAndInflatePoints(offset, size, ModelElement.OriginalBounds));
                }
            }
        }
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    /// <summary>
    /// Builds a new model and its concrete item from XML of the form
    /// drawing-polygon-path/polygon/point with x and y attributes, parsed with the invariant
    /// culture. The model's polygons are replaced only when that child element exists. The concrete
    /// item is created first and rebuilds its shapes on first read through the version check.
    /// </summary>
    public static ConcretePolygonPath LoadConcreteOnlyItem(XElement xElem, Project project, string id)
    {
        var item = new PolygonPath(project, xElem.Attribute("name").GetValue(), id);
        var concreteItem = item.CreateTypedDiagramElement();

        var xtextbox = xElem.Element("drawing-polygon-path");

        if (xtextbox != null)
        {
            var xList = xtextbox.Elements("polygon");

            item.OriginalPolygons.Clear();

            foreach (var elem in xList)
            {
                var xsubList = elem.Elements("point");
                var polygon = new List<PointF>();
                foreach (var xsubElem in xsubList)
                {
                    var x = xsubElem.Attribute("x").GetValue().ParseFloatInvariant();
                    var y = xsubElem.Attribute("y").GetValue().ParseFloatInvariant();
                    var point = new PointF(x, y);
                    polygon.Add(point);
                }

                item.OriginalPolygons.Add(polygon.ToArray());
            }
        }

        return concreteItem;
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
    {
    }

    public override GraphicsPath GetGraphicsPath()
    {
        var path = new GraphicsPath();
        // Uses the cached field, not the Polygons property, so the path reflects the last rebuild.
        foreach (var points in polygons)
        {
            path.AddPolygon(points);
        }

        return path;
    }

    protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation,
        LocationSizeMemento? savedLSState, GridSettings? gridSettings, ChangeBoundsSettings settings)
    {
        var result = grip;

        if (grip.Type == GripType.Point)
        {
            // Only point grips are handled here; other grips go to the base, and this method still
            // returns the grip it was given.
            result = MovePoint(grip, startLocation, endLocation, savedLSState, gridSettings, settings.FinalPosition);
        }
        else
        {
            base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        }

        return result;
    }

    private ItemGrip MovePoint(ItemGrip grip, PointF startLocation, PointF endLocation,
        LocationSizeMemento savedLSState, GridSettings gridSettings, bool finalPosition)
    {
        // Converts both positions to item space and rounds them to whole units, so the drag delta
        // is integral.
        startLocation = Point.Round(InverseTransformPoint(startLocation));
        endLocation = Point.Round(InverseTransformPoint(endLocation));

        var result = grip;
        // Grip indexes interleave polygons: index = point × polygon count + polygon. With 3
        // polygons, index 7 is point 2 of polygon 1.
        var abs = grip.PointIndex;
        var pointIndex = abs / polygons.Count;
        var polygonIndex = abs % polygons.Count;
        if (polygonIndex >= 0 && polygonIndex < polygons.Count && pointIndex >= 0 &&
            pointIndex < polygons[polygonIndex].Length &&
            savedLSState.Data is int && (int)savedLSState.Data == abs)
        {
            var startPoint = savedLSState.Points[0];
            // The new vertex is the vertex saved at drag start plus the pointer delta, then
            // snapped to the grid.
            polygons[polygonIndex][pointIndex] = gridSettings.Apply(new PointF(
                startPoint.X + (endLocation.X - startLocation.X),
                startPoint.Y + (endLocation.Y - startLocation.Y)));
            // Runs before the bounds change, so the vertex is mapped back using the bounds it was
            // drawn in.
            UpdateModelPolygonPoint(pointIndex, polygonIndex);
            SetBoundsWithoutRecalculation(polygons.GetBoundsOfPolygons(), true);
            InvalidateOutlineBounds();
        }

        return result;
    }

    public override LocationSizeMemento GetLayoutMemento(ItemGrip? grip)
    {
        if (grip != null && grip.Type == GripType.Point)
        {
            var abs = grip.PointIndex;
            var pointIndex = abs / polygons.Count;
            var polygonIndex = abs % polygons.Count;
            // Saves the current bounds, the grabbed vertex and its encoded index, which MovePoint
            // and SetMemento both decode.
            return LocationSizeMemento.ForSinglePoint(Bounds, polygons[polygonIndex][pointIndex], abs);
        }

        return base.GetLayoutMemento(grip);
    }

    public override void SetMemento(Memento memento)
    {
        if (memento is LocationSizeMemento { Points: { } } locationMemento && locationMemento.Points.Count > 0)
        {
            // Reverse of GetLayoutMemento: Data holds the encoded index and Points[0] holds the
            // vertex to restore.
            var abs = (int)locationMemento.Data;
            var pointIndex = abs / polygons.Count;
            var polygonIndex = abs % polygons.Count;
            polygons[polygonIndex][pointIndex] = locationMemento.Points[0];
            UpdateModelPolygonPoint(pointIndex, polygonIndex);
            SetBoundsWithoutRecalculation(polygons.GetBoundsOfPolygons(), true);
            InvalidateOutlineBounds();
        }
        else
        {
            base.SetMemento(memento);
        }
    }

    /// <summary>
    /// Maps a vertex from current bounds into the model's original bounds by relative position. For
    /// example, with Bounds X 100 and width 200, x 150 is 0.25 across; with OriginalBounds X 0 and
    /// width 40, that becomes 10.
    /// </summary>
    private void UpdateModelPolygonPoint(int pointIndex, int polygonIndex)
    {
        var p = polygons[polygonIndex][pointIndex];
        var px = (p.X - Bounds.X) / Bounds.Width;
        var py = (p.Y - Bounds.Y) / Bounds.Height;
        // The write into the stored polygons is wrapped in BeginUpdate/EndUpdate.
        ModelElement.OriginalPolygons.BeginUpdate();
        ModelElement.OriginalPolygons[polygonIndex][pointIndex] = new PointF(
            ModelElement.OriginalBounds.X + (ModelElement.OriginalBounds.Width * px),
            ModelElement.OriginalBounds.Y + (ModelElement.OriginalBounds.Height * py));
        ModelElement.OriginalPolygons.EndUpdate();
        // The original bounds are reset to the box around the edited stored polygons, so later
        // scaling starts from the new extent.
        ModelElement.OriginalBounds = ModelElement.OriginalPolygons.GetBoundsOfPolygons();
    }

    private List<PointF> GetAllPoints()
    {
        // Flattens all vertices in polygon order.
        return polygons.SelectMany(x => x).ToList();
    }
}
