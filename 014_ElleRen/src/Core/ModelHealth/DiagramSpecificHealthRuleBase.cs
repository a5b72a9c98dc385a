/*
 * Shared graph helpers for diagram health rules: relations in a diagram become directed edges
 * between their endpoint elements, and those edge lists feed neighbour lookups, reachability and
 * strongly connected component search. All graph bookkeeping compares elements by reference
 * identity through the nested comparer, so two distinct elements that are equal by value remain
 * separate nodes. GetDirectedEdges builds the edge list that the other graph methods take as
 * input, and they do not filter it again. Rounding it out are a check for guard- and trigger-free
 * transitions and flows, a case-insensitive substring test, and an issue factory stamped with the
 * rule's category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public abstract class DiagramSpecificHealthRuleBase : DiagramLayoutHealthRuleBase
    {
        protected const float DefaultVerticalTolerance = 30f;

        protected const float DefaultHorizontalTolerance = 30f;

        protected DiagramSpecificHealthRuleBase(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        /// <summary>
        /// Returns true when any non-blank name occurs anywhere inside text, compared ordinally and
        /// ignoring case; for example, text "Wait for Timeout" with name "timeout" gives true.
        /// Blank names are skipped because IndexOf with an empty string returns 0, so an empty name
        /// would otherwise match every text. A blank text or a null names array gives false.
        /// </summary>
        protected bool ContainsAny(string text, params string[] names)
        {
            if (string.IsNullOrWhiteSpace(text) || names == null)
            {
                return false;
            }

            foreach (string name in names)
            {
                if (!string.IsNullOrWhiteSpace(name) &&
                    text.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        protected List<DiagramEdge> GetDirectedEdges(IEnumerable<IConcreteDiagramElement> elements)
        {
            // Keeps every relation, so the only filtering is the dropping of relations with a
            // missing endpoint.
            return GetDirectedEdges(elements, x => true);
        }

        /// <summary>
        /// The predicate must not be null, because it is invoked for each relation.
        /// </summary>
        protected List<DiagramEdge> GetDirectedEdges(
            IEnumerable<IConcreteDiagramElement> elements,
            Func<IConcreteDiagramElement, bool> isRelationKind)
        {
            if (elements == null)
            {
                return new List<DiagramEdge>();
            }

            // Only ConcreteRelation elements become edges, and the predicate sees only those.
            // Relations whose FromItem or ToItem is null are dropped, because CreateEdge returns
            // null for them.
            return elements
                .OfType<ConcreteRelation>()
                .Where(x => isRelationKind(x))
                .Select(CreateEdge)
                .Where(x => x != null)
                .ToList();
        }

        /// <summary>
        /// Returns null instead of throwing for a missing relation or endpoint, so callers must
        /// filter out nulls, as GetDirectedEdges does.
        /// </summary>
        protected DiagramEdge CreateEdge(ConcreteRelation relation)
        {
            if (relation == null)
            {
                return null;
            }

            IConcreteDiagramElement from = relation.FromItem;
            IConcreteDiagramElement to = relation.ToItem;

            if (from == null || to == null)
            {
                return null;
            }

            return new DiagramEdge
            {
                Relation = relation,
                From = from,
                To = to
            };
        }

        /// <summary>
        /// Scans the whole list and matches by reference, so each call costs one pass over the
        /// edges. A self-loop appears both here and in GetOutgoingEdges.
        /// </summary>
        protected List<DiagramEdge> GetIncomingEdges(IConcreteDiagramElement element, List<DiagramEdge> edges)
        {
            return edges
                .Where(x => ReferenceEquals(x.To, element))
                .ToList();
        }

        protected List<DiagramEdge> GetOutgoingEdges(IConcreteDiagramElement element, List<DiagramEdge> edges)
        {
            return edges
                .Where(x => ReferenceEquals(x.From, element))
                .ToList();
        }

        /// <summary>
        /// Runs an iterative depth-first search from all start nodes at once. The result includes
        /// the start nodes themselves even when they have no edges. For example, with edges A→B and
        /// B→C, start {A} gives {A,B,C} and start {B} gives {B,C}. Each pop scans the full edge
        /// list, so cost grows with nodes times edges.
        /// </summary>
        protected HashSet<IConcreteDiagramElement> GetReachable(
            IEnumerable<IConcreteDiagramElement> startNodes,
            List<DiagramEdge> edges)
        {
            HashSet<IConcreteDiagramElement> visited =
                new HashSet<IConcreteDiagramElement>(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);
            Stack<IConcreteDiagramElement> stack = new Stack<IConcreteDiagramElement>();

            foreach (IConcreteDiagramElement start in startNodes.Where(x => x != null))
            {
                // A node is marked visited before it is pushed, so it enters the stack only once
                // and cycles still terminate.
                if (visited.Add(start))
                {
                    stack.Push(start);
                }
            }

            while (stack.Count > 0)
            {
                IConcreteDiagramElement current = stack.Pop();

                foreach (DiagramEdge edge in edges.Where(x => ReferenceEquals(x.From, current)))
                {
                    if (visited.Add(edge.To))
                    {
                        stack.Push(edge.To);
                    }
                }
            }

            return visited;
        }

        /// <summary>
        /// Tarjan's algorithm for strongly connected components. Components are returned in the
        /// order they complete. Every node reached, including nodes reachable only through edges
        /// and absent from the nodes list, ends up in exactly one component. A node with no cycle
        /// through it forms a one-element component, so callers looking for cycles must check the
        /// component size or a self-loop. The method is recursive, so call depth grows with the
        /// longest path explored.
        /// </summary>
        protected List<List<IConcreteDiagramElement>> FindStronglyConnectedComponents(
            List<IConcreteDiagramElement> nodes,
            List<DiagramEdge> edges)
        {
            List<List<IConcreteDiagramElement>> result = new List<List<IConcreteDiagramElement>>();
            int index = 0;

            Stack<IConcreteDiagramElement> stack = new Stack<IConcreteDiagramElement>();

            Dictionary<IConcreteDiagramElement, int> indexMap =
                new Dictionary<IConcreteDiagramElement, int>(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);

            Dictionary<IConcreteDiagramElement, int> lowLinkMap =
                new Dictionary<IConcreteDiagramElement, int>(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);

            HashSet<IConcreteDiagramElement> onStack =
                new HashSet<IConcreteDiagramElement>(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);

            // Outgoing edges are grouped once so that each visit looks them up directly instead of
            // scanning every edge. Nodes with no outgoing edges have no key, which is why the
            // lookup uses TryGetValue.
            Dictionary<IConcreteDiagramElement, List<DiagramEdge>> adjacency = edges
                .GroupBy(x => x.From, ReferenceEqualityComparer<IConcreteDiagramElement>.Instance)
                .ToDictionary(
                    x => x.Key,
                    x => x.ToList(),
                    ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);

            void StrongConnect(IConcreteDiagramElement node)
            {
                // The index records discovery order. The low-link starts equal to it and can only
                // decrease.
                indexMap[node] = index;
                lowLinkMap[node] = index;
                index++;

                stack.Push(node);
                onStack.Add(node);

                if (adjacency.TryGetValue(node, out List<DiagramEdge> outgoing))
                {
                    foreach (DiagramEdge edge in outgoing)
                    {
                        IConcreteDiagramElement next = edge.To;

                        if (!indexMap.ContainsKey(next))
                        {
                            StrongConnect(next);
                            // After the child has been explored, the lowest index the child could
                            // reach is passed up to this node.
                            lowLinkMap[node] = Math.Min(lowLinkMap[node], lowLinkMap[next]);
                        }
                        else if (onStack.Contains(next))
                        {
                            // Only targets still on the stack count, because a node already popped
                            // belongs to a finished component that cannot include this node.
                            lowLinkMap[node] = Math.Min(lowLinkMap[node], indexMap[next]);
                        }
                    }
                }

                // A node whose low-link still equals its own index is the root of a component, so
                // the stack is popped down to it. For edges A→B and B→A, A gets index 0 and B gets
                // 1. B sees A on the stack, so low(B) becomes 0 and B stays. Back at A, low(A) is
                // 0, so B and then A are popped, giving the component [B, A].
                if (lowLinkMap[node] == indexMap[node])
                {
                    List<IConcreteDiagramElement> component = new List<IConcreteDiagramElement>();

                    IConcreteDiagramElement item;
                    do
                    {
                        item = stack.Pop();
                        onStack.Remove(item);
                        component.Add(item);
                    }
                    while (!ReferenceEquals(item, node));

                    result.Add(component);
                }
            }

            // The outer loop starts a new search from every node not yet reached, so disconnected
            // parts of the graph are covered too.
            foreach (IConcreteDiagramElement node in nodes)
            {
                if (!indexMap.ContainsKey(node))
                {
                    StrongConnect(node);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false for a null relation, and also when a transition or protocol transition has
        /// a non-blank guard or any trigger, or when a control or object flow has a non-blank
        /// guard. Every other model element type, and a null ModelElement (which matches none of
        /// the type patterns), counts as unconditional.
        /// </summary>
        protected bool IsUnconditionalRelation(ConcreteRelation relation)
        {
            if (relation == null)
            {
                return false;
            }

            if (relation.ModelElement is UmlTransition transition)
            {
                if (!string.IsNullOrWhiteSpace(transition.Guard))
                {
                    return false;
                }

                if (Enumerable.Any(transition.Triggers))
                {
                    return false;
                }
            }
            else if (relation.ModelElement is UmlProtocolTransition protocolTransition)
            {
                if (!string.IsNullOrWhiteSpace(protocolTransition.Guard))
                {
                    return false;
                }

                if (Enumerable.Any(protocolTransition.Triggers))
                {
                    return false;
                }
            }
            else if (relation.ModelElement is UmlControlFlow controlFlow)
            {
                if (!string.IsNullOrWhiteSpace(controlFlow.Guard))
                {
                    return false;
                }
            }
            else if (relation.ModelElement is UmlObjectFlow objectFlow)
            {
                if (!string.IsNullOrWhiteSpace(objectFlow.Guard))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Category is read from the rule's own Category property, so a derived rule's override is
        /// the value that gets used.
        /// </summary>
        protected ModelHealthIssue CreateIssue(
            string ruleId,
            string title,
            string description,
            string recommendation,
            object target,
            Diagram diagramContext,
            ModelHealthSeverity severity,
            int scoreImpact)
        {
            return new ModelHealthIssue
            {
                RuleId = ruleId,
                Title = title,
                Description = description,
                Recommendation = recommendation,
                Severity = severity,
                Category = Category,
                Target = target,
                DiagramContext = diagramContext,
                ScoreImpact = scoreImpact
            };
        }

        /// <summary>
        /// Keeps the relation together with its endpoints, so callers working with the graph can
        /// get back to the underlying model element.
        /// </summary>
        protected class DiagramEdge
        {
            public ConcreteRelation Relation { get; set; }

            public IConcreteDiagramElement From { get; set; }

            public IConcreteDiagramElement To { get; set; }
        }

        /// <summary>
        /// Compares by reference and hashes with RuntimeHelpers.GetHashCode, so any Equals or
        /// GetHashCode overrides on the elements are ignored and the hash stays consistent with
        /// ReferenceEquals. It holds no state, so the single shared Instance is used everywhere.
        /// </summary>
        protected sealed class ReferenceEqualityComparer<T> : IEqualityComparer<T>
            where T : class
        {
            public static readonly ReferenceEqualityComparer<T> Instance =
                new ReferenceEqualityComparer<T>();

            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
