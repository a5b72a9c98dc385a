/*
 * Detects cycles among relationship edges supplied by a subclass and reports one issue per cycle.
 * Evaluate drops incomplete edges, builds a node list and an adjacency map keyed by object
 * identity, and runs Tarjan's strongly connected components search. Each component of two or more
 * elements, or a single element with an edge to itself, becomes one issue. The issue's text,
 * target, diagram and score come from members that subclasses can override.
 */
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Base class for circular relationship checks.
///
/// It understands that ElleRen represents many relationship types
/// as normal diagram items, not necessarily as objects implementing
/// IRelationshipDiagramItem.
///
/// Examples:
/// - UmlInclude
/// - UmlExtend
/// - SysMLVerify
///
/// Therefore the base class uses an explicit relationship-edge abstraction.
/// Concrete rules only need to provide:
///
/// - Id / Name / Title / Description / Recommendation
/// - which relationships should be checked
/// - the source element of the relationship
/// - the target element of the relationship
/// </summary>
public abstract class CircularRelationshipHealthRuleBase : IModelHealthRule
{
    public abstract string Id { get; }
    public abstract string Name { get; }

    public virtual ModelHealthCategory Category => ModelHealthCategory.Relationship;

    protected virtual ModelHealthSeverity Severity => ModelHealthSeverity.Warning;
    /// <summary>
    /// Base score for a multi-element cycle; GetScoreImpact lowers it for a single self-looping
    /// element.
    /// </summary>
    protected virtual int ScoreImpact => 5;

    protected abstract string IssueTitle { get; }
    protected abstract string IssueDescriptionPrefix { get; }
    protected abstract string Recommendation { get; }

    /// <summary>
    /// Returns an empty array for a null project or when no usable edge remains; otherwise a list,
    /// which is empty if no cycle exists.
    /// </summary>
    public IEnumerable<ModelHealthIssue> Evaluate(
        Project project,
        ModelHealthEvaluationContext context)
    {
        if (project == null)
        {
            return Array.Empty<ModelHealthIssue>();
        }

        // GetEdges may yield nulls or edges lacking an endpoint; dropping them lets every later
        // step dereference From and To.
        var edges = GetEdges(project)
            .Where(x => x?.From != null && x.To != null)
            .ToList();

        if (edges.Count == 0)
        {
            return Array.Empty<ModelHealthIssue>();
        }

        // Only elements touching an edge become nodes; identity comparison keeps distinct elements
        // apart even if Equals says they match.
        var nodes = edges
            .SelectMany(x => new IModelElement[] { x.From, x.To })
            .Distinct(ReferenceEqualityComparer<IModelElement>.Instance)
            .ToList();

        // Elements with no outgoing edge get no key, which StrongConnect handles through
        // TryGetValue.
        var adjacency = edges
            .GroupBy(x => x.From, ReferenceEqualityComparer<IModelElement>.Instance)
            .ToDictionary(
                x => x.Key,
                x => x.ToList(),
                ReferenceEqualityComparer<IModelElement>.Instance);

        // Every node lands in exactly one component, including singletons that sit on no cycle,
        // which the loop below skips.
        var components = FindStronglyConnectedComponents(nodes, adjacency);
        var issues = new List<ModelHealthIssue>();

        foreach (var component in components)
        {
            var componentSet = component.ToHashSet(ReferenceEqualityComparer<IModelElement>.Instance);

            // Edges leaving the component are excluded, so they neither appear in the description
            // nor choose the target.
            var componentEdges = edges
                .Where(x =>
                    componentSet.Contains(x.From) &&
                    componentSet.Contains(x.To))
                .ToList();

            // Edge A→A gives component [A] with a self loop, while A→B alone gives singletons [A]
            // and [B] without one.
            var hasSelfLoop =
                component.Count == 1 &&
                componentEdges.Any(x => ReferenceEquals(x.From, x.To));

            if (component.Count <= 1 && !hasSelfLoop)
            {
                continue;
            }

            issues.Add(CreateIssue(project, component, componentEdges));
        }

        return issues;
    }

    protected abstract IEnumerable<CircularRelationshipEdge> GetEdges(Project project);

    /// <summary>
    /// Returns null when any argument is null, so Evaluate's filter discards the edge.
    /// </summary>
    protected CircularRelationshipEdge CreateEdge(
        object relationship,
        IModelElement from,
        IModelElement to)
    {
        if (relationship == null || from == null || to == null)
        {
            return null;
        }

        return new CircularRelationshipEdge
        {
            Relationship = relationship,
            From = from,
            To = to
        };
    }

    protected class CircularRelationshipEdge
    {
        public object Relationship { get; set; }

        public IModelElement From { get; set; }

        public IModelElement To { get; set; }
    }

    /// <summary>
    /// Nodes get indexes in depth-first order, and a node's low link is the smallest index
    /// reachable through nodes still on the stack. A node whose low link equals its own index is
    /// the root of a component made of it and everything pushed above it.
    /// </summary>
    private List<List<IModelElement>> FindStronglyConnectedComponents(
       List<IModelElement> nodes,
       Dictionary<IModelElement, List<CircularRelationshipEdge>> adjacency)
    {
        var result = new List<List<IModelElement>>();

        var index = 0;
        var stack = new Stack<IModelElement>();

        var indexMap =
            new Dictionary<IModelElement, int>(
                ReferenceEqualityComparer<IModelElement>.Instance);

        var lowLinkMap =
            new Dictionary<IModelElement, int>(
                ReferenceEqualityComparer<IModelElement>.Instance);

        var onStack =
            new HashSet<IModelElement>(
                ReferenceEqualityComparer<IModelElement>.Instance);

        void StrongConnect(IModelElement node)
        {
            indexMap[node] = index;

            lowLinkMap[node] = index;

            index++;

            stack.Push(node);

            onStack.Add(node);

            if (adjacency.TryGetValue(node, out var neighbors))
            {
                foreach (var edge in neighbors)
                {
                    var next = edge.To;

                    // For an unvisited neighbour, explore it first, then inherit any smaller low
                    // link it found.
                    if (!indexMap.ContainsKey(next))
                    {
                        StrongConnect(next);

                        lowLinkMap[node] =
                            Math.Min(
                                lowLinkMap[node],
                                lowLinkMap[next]);
                    }
                    else if (onStack.Contains(next))
                    {
                        // A visited neighbour still on the stack is in the component being built;
                        // one off the stack belongs to a finished component and is ignored.
                        lowLinkMap[node] =
                            Math.Min(
                                lowLinkMap[node],
                                indexMap[next]);
                    }
                }
            }

            if (lowLinkMap[node] == indexMap[node])
            {
                var component =
                    new List<IModelElement>();

                IModelElement current;

                // For A→B→A started at A: A gets 0 and B gets 1. B sees A on the stack and drops
                // to 0. A stays the root, giving the component [B, A].
                do
                {
                    current = stack.Pop();

                    onStack.Remove(current);

                    component.Add(current);
                }
                while (!ReferenceEquals(current, node));

                result.Add(component);
            }
        }

        // Starting a search from each still-unvisited node also covers parts of the graph that are
        // not connected to each other.
        foreach (var node in nodes)
        {
            if (!indexMap.ContainsKey(node))
            {
                StrongConnect(node);
            }
        }

        return result;
    }

    private ModelHealthIssue CreateIssue(
        Project project,
        List<IModelElement> component,
        List<CircularRelationshipEdge> componentEdges)
    {
        // Falls back to the first element when there is no edge or the first edge's relationship
        // is null.
        var target = componentEdges.FirstOrDefault()?.Relationship
            ?? component.FirstOrDefault();

        return new ModelHealthIssue
        {
            RuleId = Id,
            Title = IssueTitle,
            Description = CreateDescription(component, componentEdges),
            Recommendation = Recommendation,
            Severity = Severity,
            Category = Category,
            Target = target,
            DiagramContext = GetDiagramContext(project, target, componentEdges),
            ScoreImpact = GetScoreImpact(component, componentEdges)
        };
    }

    /// <summary>
    /// All elements are listed, but only up to 8 edges: with 10 edges the text shows the first 8
    /// followed by ", ...".
    /// </summary>
    protected virtual string CreateDescription(
        List<IModelElement> component,
        List<CircularRelationshipEdge> componentEdges)
    {
        var elementNames = string.Join(
            ", ",
            component.Select(GetElementName));

        var edgeText = string.Join(
            ", ",
            componentEdges
                .Take(8)
                .Select(x => $"{GetElementName(x.From)} → {GetElementName(x.To)}"));

        if (componentEdges.Count > 8)
        {
            edgeText += ", ...";
        }

        return $"{IssueDescriptionPrefix} Elements: {elementNames}. Relationships: {edgeText}.";
    }

    /// <summary>
    /// The reduced score is floored at 1: the default 5 gives 3, and a ScoreImpact of 2 gives 1.
    /// </summary>
    protected virtual int GetScoreImpact(
        List<IModelElement> component,
        List<CircularRelationshipEdge> componentEdges)
    {
        if (component.Count == 1)
        {
            return Math.Max(1, ScoreImpact - 2);
        }

        return ScoreImpact;
    }

    /// <summary>
    /// Tries the target, then each edge's relationship, source and target in turn, and returns null
    /// if none of them is on a diagram.
    /// </summary>
    protected virtual Diagram GetDiagramContext(
        Project project,
        object target,
        List<CircularRelationshipEdge> componentEdges)
    {
        if (project == null)
        {
            return null;
        }

        if (target != null)
        {
            var targetDiagram = project.GetDiagramOfItem(target);

            if (targetDiagram != null)
            {
                return targetDiagram;
            }
        }

        foreach (var edge in componentEdges)
        {
            var diagram =
                project.GetDiagramOfItem(edge.Relationship)
                ?? project.GetDiagramOfItem(edge.From)
                ?? project.GetDiagramOfItem(edge.To);

            if (diagram != null)
            {
                return diagram;
            }
        }

        return null;
    }

    /// <summary>
    /// Blank names fall back to the runtime type name.
    /// </summary>
    protected virtual string GetElementName(IModelElement element)
    {
        if (element == null)
        {
            return "<unknown>";
        }

        if (!string.IsNullOrWhiteSpace(element.Name))
        {
            return element.Name;
        }

        return element.GetType().Name;
    }

    /// <summary>
    /// Identity equality and RuntimeHelpers hashing make every dictionary and set here ignore any
    /// Equals or GetHashCode overrides on elements.
    /// </summary>
    private sealed class ReferenceEqualityComparer<T> : IEqualityComparer<T>
    where T : class
    {
        public static readonly ReferenceEqualityComparer<T> Instance = new();

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
