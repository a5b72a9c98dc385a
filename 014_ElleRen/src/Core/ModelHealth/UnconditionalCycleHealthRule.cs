/*
 * Finds loops of state transitions that carry no condition and reports each loop as a Warning with
 * impact 5. For each diagram group, it keeps only the transition and protocol-transition edges
 * that IsUnconditionalRelation accepts. It then collects their endpoints as nodes and runs
 * FindStronglyConnectedComponents over them. Each component that forms an actual loop yields one
 * issue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class UnconditionalCycleHealthRule : DiagramSpecificHealthRuleBase
    {
        public UnconditionalCycleHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.STATE.UNCONDITIONAL_CYCLE";
        public override string Name => "Unconditional cycle";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                var edges = GetDirectedEdges(group, x => x is ConcreteUmlTransition || x is ConcreteUmlProtocolTransition)
                    .Where(x => IsUnconditionalRelation(x.Relation))
                    .ToList();

                if (edges.Count == 0)
                {
                    continue;
                }

                // Endpoints are deduplicated by reference, so a state touched by several edges
                // becomes a single node.
                var nodes = edges
                    .SelectMany(x => new[] { x.From, x.To })
                    .Distinct(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance)
                    .ToList();

                foreach (var component in FindStronglyConnectedComponents(nodes, edges))
                {
                    var componentSet = component.ToHashSet(ReferenceEqualityComparer<IConcreteDiagramElement>.Instance);
                    // Only edges with both ends inside the component belong to its loop. They
                    // drive the self-loop test and supply the issue target.
                    var componentEdges = edges
                        .Where(x => componentSet.Contains(x.From) && componentSet.Contains(x.To))
                        .ToList();

                    var selfLoopOnly = component.Count == 1 && componentEdges.Any(x => ReferenceEquals(x.From, x.To));

                    // A single-node component counts as a cycle only through an edge from the node
                    // to itself. Any other lone node, or an empty component, is skipped, while
                    // components of two or more nodes are reported.
                    if (component.Count <= 1 && !selfLoopOnly)
                    {
                        continue;
                    }

                    var names = string.Join(", ", component.Select(GetElementName));

                    // The issue targets the relation of the first loop edge, falling back to the
                    // first node when there is no edge. The diagram is taken from the first node.
                    result.Add(CreateIssue(Id, "Unconditional cycle",
                        $"An unconditional transition cycle was detected between: {names}.",
                        "Add a guard, trigger or exit condition to the cycle, or review the transition structure.",
                        componentEdges.FirstOrDefault()?.Relation ?? component.FirstOrDefault(),
                        component.FirstOrDefault()?.ParentDiagram,
                        ModelHealthSeverity.Warning,
                        5));
                }
            }

            return result;
        }
    }
}
