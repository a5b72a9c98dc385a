/*
 * Detects diagrams whose nodes form two or more separate groups of connected elements. For each
 * diagram with enough nodes, Evaluate passes the node list and the diagram's relations to
 * GetClusters. GetClusters builds an undirected adjacency map and splits the nodes into connected
 * components by depth-first search. Components below MinimumClusterSize are dropped, and if more
 * than one remains, one issue is raised for the whole diagram.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class IsolatedClusterHealthRule : DiagramLayoutHealthRuleBase
    {
        /// <summary>
        /// Diagrams with fewer nodes than this are not checked at all.
        /// </summary>
        public int MinimumElementsForCheck { get; set; } = 6;
        /// <summary>
        /// With the default of 2, unconnected single nodes are not treated as clusters, so lone
        /// elements never trigger this rule.
        /// </summary>
        public int MinimumClusterSize { get; set; } = 2;

        public IsolatedClusterHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.DIAGRAM.ISOLATED_CLUSTERS"; }
        }

        public override string Name
        {
            get { return "Isolated clusters"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                var diagram = diagramGroup.Key;
                var nodes = GetNodeElements(diagramGroup);

                if (nodes.Count < MinimumElementsForCheck)
                    continue;

                var relations = GetRelations(diagramGroup);
                var clusters = GetClusters(nodes, relations)
                    .Where(x => x.Count >= MinimumClusterSize)
                    .OrderByDescending(x => x.Count)
                    .ToList();

                // A single remaining cluster, or none, means the diagram is not split. For
                // example, eight nodes forming components of 4, 3 and 1 leave clusters 4 and 3,
                // giving an Info issue listing "4, 3".
                if (clusters.Count <= 1)
                    continue;

                // Four or more clusters raise a Warning with score impact 4, and two or three give
                // Info with impact 2. Only the five largest sizes are listed, because the list was
                // sorted by descending size.
                issues.Add(new ModelHealthIssue
                {
                    RuleId = Id,
                    Title = "Diagram contains isolated clusters",
                    Description =
                        "Diagram '" + GetDiagramName(diagram) + "' contains " + clusters.Count +
                        " disconnected element clusters. " +
                        "Largest cluster sizes: " + string.Join(", ", clusters.Take(5).Select(x => x.Count)) + ".",
                    Recommendation =
                        "Consider splitting unrelated clusters into separate diagrams, or add missing relationships if the clusters should be connected.",
                    Severity = clusters.Count >= 4 ? ModelHealthSeverity.Warning : ModelHealthSeverity.Info,
                    Category = Category,
                    Target = diagram,
                    DiagramContext = diagram,
                    ScoreImpact = clusters.Count >= 4 ? 4 : 2
                });
            }

            return issues;
        }

        private List<List<IConcreteDiagramElement>> GetClusters(
            List<IConcreteDiagramElement> nodes,
            List<ConcreteRelation> relations)
        {
            var nodeSet = nodes.ToHashSet();
            // ToDictionary requires the node list to hold no duplicates; every node gets an entry,
            // so lookups in the search below never miss.
            var adjacency = nodes.ToDictionary(
                x => x,
                x => new List<IConcreteDiagramElement>());

            foreach (var relation in relations)
            {
                var from = relation.FromItem;
                var to = relation.ToItem;

                if (from == null || to == null)
                    continue;

                // Relations touching an element outside the node list are ignored, which keeps
                // adjacency lookups inside the dictionary. Each kept relation is added in both
                // directions, so direction does not affect connectivity.
                if (!nodeSet.Contains(from) || !nodeSet.Contains(to))
                    continue;

                adjacency[from].Add(to);
                adjacency[to].Add(from);
            }

            var visited = new HashSet<IConcreteDiagramElement>();
            var clusters = new List<List<IConcreteDiagramElement>>();

            foreach (var node in nodes)
            {
                if (visited.Contains(node))
                    continue;

                var cluster = new List<IConcreteDiagramElement>();
                var stack = new Stack<IConcreteDiagramElement>();
                stack.Push(node);
                visited.Add(node);

                while (stack.Count > 0)
                {
                    var current = stack.Pop();
                    cluster.Add(current);

                    foreach (var neighbour in adjacency[current])
                    {
                        // Nodes are marked visited when pushed rather than when popped, so each
                        // node enters the stack once even if several relations, or a relation to
                        // itself, point to it.
                        if (!visited.Add(neighbour))
                            continue;

                        stack.Push(neighbour);
                    }
                }

                clusters.Add(cluster);
            }

            return clusters;
        }
    }
}
