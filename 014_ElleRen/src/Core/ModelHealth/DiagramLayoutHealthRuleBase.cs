/*
 * Provides the shared base for layout health rules. It holds the settings, groups a project's
 * diagram elements by parent diagram, and offers geometry and naming helpers. Derived rules call
 * GetDiagramElementGroups first, then filter each group with GetNodeElements or GetRelations. They
 * measure with the center, distance, length, bend and median helpers. Every issue gets readable
 * names from GetElementName and GetDiagramName.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    public abstract class DiagramLayoutHealthRuleBase : IModelHealthRule
    {
        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context);

        protected DiagramLayoutHealthRuleBase(DiagramHealthLayoutSettings settings = null)
        {
            // A null argument falls back to default settings, so Settings is never null for
            // derived rules.
            Settings = settings ?? new DiagramHealthLayoutSettings();
        }

        protected DiagramHealthLayoutSettings Settings { get; }

        /// <summary>
        /// Virtual, so a derived rule can report under another category.
        /// </summary>
        public virtual ModelHealthCategory Category
        {
            get { return ModelHealthCategory.DiagramLayout; }
        }

        protected IEnumerable<IGrouping<Diagram, IConcreteDiagramElement>> GetDiagramElementGroups(Project project, ModelHealthEvaluationContext context=null)
        {
            if (project == null)
            {
                return Array.Empty<IGrouping<Diagram, IConcreteDiagramElement>>();
            }

            // && binds tighter than ||. Without a context, every element that has a parent diagram
            // is kept; with a context, only elements whose parent equals context.Diagram are kept.
            return project.GetAllDiagramElements()
                .Where(x => context==null && x?.ParentDiagram != null || context!=null && x?.ParentDiagram == context?.Diagram)
                .GroupBy(x => x.ParentDiagram);
        }

        protected List<IConcreteDiagramElement> GetNodeElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            // A node here means any non-null, non-relation element with positive width and height.
            return elements
                .Where(x => x != null)
                .Where(x => !IsRelationship(x))
                .Where(HasValidBounds)
                .ToList();
        }

        protected List<ConcreteRelation> GetRelations(IEnumerable<IConcreteDiagramElement> elements)
        {
            return elements
                .OfType<ConcreteRelation>()
                .ToList();
        }

        protected bool IsRelationship(IConcreteDiagramElement element)
        {
            return element is ConcreteRelation;
        }

        protected bool IsMindMap(Diagram diagram)
        {
            return diagram is MindMap;
        }

        protected bool HasValidBounds(IConcreteDiagramElement element)
        {
            if (element == null)
            {
                return false;
            }

            // A zero or negative width or height counts as invalid, which keeps collapsed or
            // unplaced elements out of geometry checks.
            return element.Bounds.Width > 0 && element.Bounds.Height > 0;
        }

        protected RectangleF GetBounds(IEnumerable<IConcreteDiagramElement> elements)
        {
            var valid = elements.Where(HasValidBounds).ToList();

            if (valid.Count == 0)
            {
                return RectangleF.Empty;
            }

            // Returns the union rectangle of the valid bounds. For example, (0,0,10,10) and
            // (20,5,5,5) give left 0, top 0, right 25, bottom 10, so a 25 by 10 rectangle.
            var left = valid.Min(x => x.Bounds.Left);
            var top = valid.Min(x => x.Bounds.Top);
            var right = valid.Max(x => x.Bounds.Right);
            var bottom = valid.Max(x => x.Bounds.Bottom);

            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        protected PointF GetCenter(IConcreteDiagramElement element)
        {
            return GetCenter(element.Bounds);
        }

        protected PointF GetCenter(RectangleF bounds)
        {
            // For example, a left of 10, a top of 20, a width of 40 and a height of 10 give the
            // center (30,25).
            return new PointF(
                bounds.Left + bounds.Width / 2f,
                bounds.Top + bounds.Height / 2f);
        }

        protected float GetDistance(PointF first, PointF second)
        {
            var dx = first.X - second.X;
            var dy = first.Y - second.Y;

            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        protected float GetConnectorLength(ConcreteRelation relation)
        {
            var points = GetConnectorPoints(relation);

            // A connector with fewer than two known points has no measurable length and returns 0.
            if (points.Count < 2)
            {
                return 0;
            }

            var total = 0f;

            // The length is the sum of straight segments between consecutive points. For example,
            // (0,0) to (3,4) to (3,10) gives 5 + 6 = 11.
            for (var i = 1; i < points.Count; i++)
            {
                total += GetDistance(points[i - 1], points[i]);
            }

            return total;
        }

        protected int GetConnectorBendCount(ConcreteRelation relation)
        {
            return GetIntermediateConnectorPoints(relation).Count;
        }

        protected List<PointF> GetConnectorPoints(ConcreteRelation relation)
        {
            var points = new List<PointF>();

            var from = relation?.FromItem;
            var to = relation?.ToItem;

            if (from != null && HasValidBounds(from))
            {
                points.Add(GetCenter(from));
            }

            // The control points sit between the two end centers, so the polyline runs from the
            // source center through the bends to the target center. An end whose item is missing
            // or has invalid bounds is simply left out.
            points.AddRange(GetIntermediateConnectorPoints(relation));

            if (to != null && HasValidBounds(to))
            {
                points.Add(GetCenter(to));
            }

            return points;
        }

        protected List<PointF> GetIntermediateConnectorPoints(ConcreteRelation relation)
        {
            if (relation == null)
            {
                return new List<PointF>();
            }

            // The control points are copied into a new list, so callers can change the result
            // without touching the relation.
            var controlPoints = relation.ControlPoints.ToList();
            if (controlPoints.Count > 0)
            {
                return controlPoints;
            }
            else
            {
                return new List<PointF>();
            }
        }

        protected double Median(IEnumerable<float> values)
        {
            // Zero and negative values are ignored before sorting. For example, {0, 4, 2, 9}
            // becomes [2, 4, 9], with a median of 4.
            var sorted = values.Where(x => x > 0).OrderBy(x => x).ToList();

            if (sorted.Count == 0)
            {
                return 0;
            }

            var middle = sorted.Count / 2;

            if (sorted.Count % 2 == 1)
            {
                return sorted[middle];
            }

            // With an even count, the two middle values are averaged. For example, [1, 3, 5, 7]
            // gives (3 + 5) / 2 = 4.
            return (sorted[middle - 1] + sorted[middle]) / 2.0;
        }

        protected string GetElementName(IConcreteDiagramElement element)
        {
            if (element == null)
            {
                return "<unknown>";
            }

            // Names are tried in order. First comes the element's own name, then its model
            // element's name, and finally the element's type name, so the result is never empty.
            IIdentifiableProjectItem identifiable = element;
            if (identifiable != null && !string.IsNullOrWhiteSpace(identifiable.Name))
            {
                return identifiable.Name;
            }

            if (element.ModelElement != null && !string.IsNullOrWhiteSpace(((INamedItem)element.ModelElement).Name))
            {
                return ((INamedItem)element.ModelElement).Name;
            }

            return element.GetType().Name;
        }

        protected string GetDiagramName(Diagram diagram)
        {
            if (diagram == null)
            {
                return "<unknown>";
            }

            // A blank diagram name falls back to the diagram's type name.
            if (!string.IsNullOrWhiteSpace(diagram.Name))
            {
                return diagram.Name;
            }

            return diagram.GetType().Name;
        }
    }
}
