/*
 * Turns diagram elements into a DiagramMap for path finding. Each non-null, non-relation element
 * with a positive-area rectangle adds that rectangle, grown by PathDistanceFromShape, to one GDI+
 * Region. GetMap then picks map bounds and a grid spacing, and marks each grid point Blocked if
 * the point falls inside the region, FreeSpace otherwise. The region is built lazily on the first
 * GetMap and dropped whenever Diagram, PathDistanceFromShape or the element list changes, so the
 * next GetMap rebuilds it; Dispose releases it.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Algorithms.PathFinding
{
    public class DiagramMapBuilder : IDisposable
    {
        private int pathDistanceFromShape = 20;
        private int minimalResolution = 20;

        Diagram diagram;

        Region hitTestMap;

        readonly List<IConcreteDiagramElement> elements;

        public Diagram Diagram
        {
            get { return diagram; }
            set
            {
                diagram = value;
                InvalidateHitTestMap();
            }
        }

        public int MaxGridDimension { get; set; } = 420;

        /// <summary>
        /// The map of the whole diagram: its elements are the obstacles.
        /// </summary>
        public DiagramMapBuilder(Diagram diagram)
            : this(diagram, new List<IConcreteDiagramElement>(diagram.AllElements))
        {
        }

        /// <summary>
        /// Keeps the given list itself, so RemoveElement changes the caller's list; a null list
        /// becomes an empty one, which means no obstacles.
        /// </summary>
        public DiagramMapBuilder(Diagram diagram, List<IConcreteDiagramElement> elements)
        {
            this.diagram = diagram;
            this.elements = elements ?? new List<IConcreteDiagramElement>();
        }

        /// <summary>
        /// Clearance around each obstacle, clamped to at least 0; a change invalidates the region
        /// because every inflated rectangle changes.
        /// </summary>
        public int PathDistanceFromShape
        {
            get
            {
                return pathDistanceFromShape;
            }
            set
            {
                pathDistanceFromShape = Math.Max(0, value);
                InvalidateHitTestMap();
            }
        }

        /// <summary>
        /// Shares its backing field with MinimalResolution, and both clamp to at least 4; the
        /// region does not depend on this value, so nothing is invalidated.
        /// </summary>
        public int MimimalResolution
        {
            get
            {
                return minimalResolution;
            }
            set
            {
                minimalResolution = Math.Max(4, value);
            }
        }

        public int MinimalResolution
        {
            get
            {
                return minimalResolution;
            }
            set
            {
                minimalResolution = Math.Max(4, value);
            }
        }

        private void BuildHitTestMap()
        {
            hitTestMap?.Dispose();

            // Winding fill makes overlapping rectangles merge into one filled area, whereas
            // alternate filling would turn an overlap into a hole.
            GraphicsPath path = new GraphicsPath(FillMode.Winding);

            foreach (IConcreteDiagramElement element in elements)
            {
                if (element == null || element is Core.DiagramItems.Concrete.ConcreteRelation) continue;

                RectangleF bounds = GetObstacleBounds(element);

                if (bounds.Width <= 0 || bounds.Height <= 0) continue;

                path.AddRectangle(DrawingUtils.InflateRectangle(bounds, pathDistanceFromShape));
            }

            hitTestMap = new Region(path);
        }

        public DiagramMap GetMap(Rectangle area)
        {
            Rectangle bounds = GetEffectiveMapBounds(area);
            int resolution = GetEffectiveResolution(bounds);

            // The region has to exist before GetPathNodeData runs; without it IsUsedArea returns
            // false and every cell would be free.
            if (hitTestMap == null) BuildHitTestMap();

            DiagramMap result = new DiagramMap();
            result.Bounds = bounds;
            result.Resolution = resolution;

            // The extra 1 puts a grid point on both edges: a width of 200 at resolution 20 gives
            // Ceiling(10) + 1 = 11 columns, at offsets 0 through 200.
            int w = Math.Max(1, (int)Math.Ceiling(bounds.Width / (float)resolution) + 1);
            int h = Math.Max(1, (int)Math.Ceiling(bounds.Height / (float)resolution) + 1);
            result.InitializeNodes(w, h);

            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    result.SetNode(i, j, GetPathNodeData(result, i, j));
                }
            }

            return result;
        }

        /// <summary>
        /// A non-empty requested area is used as given. An empty one means the whole diagram: the
        /// diagram bounds joined with every obstacle's bounds, or a square twice the minimal
        /// resolution wide at the origin when nothing remains.
        /// </summary>
        private Rectangle GetEffectiveMapBounds(Rectangle requestedArea)
        {
            RectangleF bounds;

            if (!requestedArea.IsEmpty)
            {
                bounds = requestedArea;
            }
            else if (diagram != null)
            {
                bounds = diagram.GetBounds();

                foreach (IConcreteDiagramElement element in elements)
                {
                    if (element == null || element is Core.DiagramItems.Concrete.ConcreteRelation) continue;

                    RectangleF elementBounds = GetObstacleBounds(element);

                    if (elementBounds.Width <= 0 || elementBounds.Height <= 0) continue;

                    bounds = bounds.IsEmpty ? elementBounds : RectangleF.Union(bounds, elementBounds);
                }
            }
            else
            {
                bounds = RectangleF.Empty;
            }

            if (bounds.IsEmpty)
            {
                bounds = new RectangleF(0, 0, minimalResolution * 2, minimalResolution * 2);
            }

            // With both defaults at 20, the whole-diagram margin is max(80, 40) = 80, and the
            // margin for an explicit area is max(20, 20) = 20.
            int margin = requestedArea.IsEmpty ? Math.Max(pathDistanceFromShape * 4, minimalResolution * 2) : Math.Max(pathDistanceFromShape, minimalResolution);
            bounds = DrawingUtils.InflateRectangle(bounds, margin);
            return Rectangle.Ceiling(bounds);
        }

        /// <summary>
        /// Starts at the minimal resolution and coarsens only past the cap. A map 10000 units wide
        /// at resolution 20 needs 500 steps, which exceeds 420, so resolution becomes Ceiling(10000
        /// / 420) = 24, or about 417 steps. The result is never below 4.
        /// </summary>
        private int GetEffectiveResolution(Rectangle bounds)
        {
            int resolution = minimalResolution;

            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return resolution;
            }

            int maxDimension = Math.Max(100, MaxGridDimension);
            int largestDimension = Math.Max(bounds.Width, bounds.Height);

            if (largestDimension / (float)resolution > maxDimension)
            {
                resolution = (int)Math.Ceiling(largestDimension / (float)maxDimension);
            }

            return Math.Max(4, resolution);
        }

        private RectangleF GetObstacleBounds(IConcreteDiagramElement element)
        {
            RectangleF bounds = element.OutlineBounds;

            if (bounds.Width > 0 && bounds.Height > 0) return bounds;

            return element.Bounds;
        }

        /// <summary>
        /// Returns false until the region is built, so calls made before GetMap report no
        /// obstacles.
        /// </summary>
        internal bool IsUsedArea(PointF point)
        {
            return hitTestMap != null && hitTestMap.IsVisible(point);
        }

        private bool IsUsedArea(RectangleF rect)
        {
            return hitTestMap != null && hitTestMap.IsVisible(rect);
        }

        /// <summary>
        /// Start and End are decided by index before any hit test, so they stay passable even
        /// inside an obstacle, and Start wins if both match. Other cells test only their single
        /// grid point, not the whole cell area.
        /// </summary>
        private DiagramNodeData GetPathNodeData(DiagramMap map, int x, int y)
        {
            if (x == map.StartNode.X && y == map.StartNode.Y) return new DiagramNodeData(DiagramNodeType.Start);
            if (x == map.EndNode.X && y == map.EndNode.Y) return new DiagramNodeData(DiagramNodeType.End);

            PointF pt = map.GetRealPoint(x, y);
            if (!IsUsedArea(pt)) return new DiagramNodeData(DiagramNodeType.FreeSpace);

            return new DiagramNodeData(DiagramNodeType.Blocked);
        }

        private List<IConcreteDiagramElement> GetItemsWithinArea(IEnumerable<IConcreteDiagramElement> allItems, Rectangle area)
        {
            List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();

            foreach (IConcreteDiagramElement element in allItems)
            {
                if (element == null) continue;
                if (element.Bounds.IntersectsWith(area))
                    result.Add(element);
            }

            return result;
        }

        /// <summary>
        /// Invalidates only when the element was actually in the list.
        /// </summary>
        public void RemoveElement(IConcreteDiagramElement element)
        {
            if (element == null) return;

            if (elements.Remove(element))
            {
                InvalidateHitTestMap();
            }
        }

        void InvalidateHitTestMap()
        {
            hitTestMap?.Dispose();
            hitTestMap = null;
        }

        public void Dispose()
        {
            InvalidateHitTestMap();
            GC.SuppressFinalize(this);
        }
    }
}
