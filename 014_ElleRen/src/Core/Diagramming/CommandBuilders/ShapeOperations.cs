using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Clipper2Lib;
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.CommandBuilders
{
    /// <summary>
    /// Puts one polygon path drawing in the place of drawing shapes, made of their outlines
    /// (IConcreteDrawingElement.GetPolygons): all of them as they are (combined, where the overlaps
    /// stay empty), their union, the area they all share, or the backmost shape less the others.
    /// Undo gives back the shapes. No command when fewer than two shapes are given, or when the
    /// outcome has no area (shapes that do not overlap share none).
    /// </summary>
    public static class ShapeOperations
    {
        public static Command Combine(Diagram diagram, IEnumerable<IConcreteDrawingElement> shapes)
        {
            return Replace(diagram, shapes, "CombineShapes", outlines => new PathsD(outlines.SelectMany(x => x)));
        }

        public static Command Union(Diagram diagram, IEnumerable<IConcreteDrawingElement> shapes)
        {
            return Replace(diagram, shapes, "UnionShapes", outlines => Clipper.Union(new PathsD(outlines.SelectMany(x => x)), FillRule.NonZero));
        }

        public static Command Intersect(Diagram diagram, IEnumerable<IConcreteDrawingElement> shapes)
        {
            return Replace(diagram, shapes, "IntersectShapes", outlines => outlines.Skip(1).Aggregate(outlines[0], (shared, next) => Clipper.Intersect(shared, next, FillRule.NonZero)));
        }

        public static Command Difference(Diagram diagram, IEnumerable<IConcreteDrawingElement> shapes)
        {
            return Replace(diagram, shapes, "DifferenceShapes", outlines => Clipper.Difference(outlines[0], new PathsD(outlines.Skip(1).SelectMany(x => x)), FillRule.NonZero));
        }

        /// <summary>The shapes' outlines, backmost first, go through the operation; its polygons make the new drawing.</summary>
        private static Command Replace(Diagram diagram, IEnumerable<IConcreteDrawingElement> shapes, string name, System.Func<List<PathsD>, PathsD> operation)
        {
            List<IConcreteDrawingElement> ordered = shapes.OrderBy(x => x.OrderIndex).ToList();
            if (diagram == null || ordered.Count < 2)
                return null;
            List<PathsD> outlines = ordered.Select(shape => new PathsD(shape.GetPolygons().Select(polygon => new PathD(polygon.Select(p => new PointD(p.X, p.Y)))))).ToList();
            List<PointF[]> polygons = operation(outlines).Where(x => x.Count > 2).Select(x => x.Select(p => new PointF((float)p.x, (float)p.y)).ToArray()).ToList();
            if (polygons.Count == 0)
                return null;

            var model = new PolygonPath(diagram.Project, diagram.Project.GetDefaultName(typeof(PolygonPath)));
            model.OriginalPolygons.BeginUpdate();
            polygons.ForEach(model.OriginalPolygons.Add);
            model.OriginalPolygons.EndUpdate();
            RectangleF bounds = polygons.GetBoundsOfPolygons();
            model.OriginalBounds = bounds;
            return new CombinedCommand(name, new List<Command>
            {
                new CreateCommand(model.CreateTypedDiagramElement(bounds), diagram),
                new SmartDeleteCommand(ordered, diagram)
            });
        }
    }
}
