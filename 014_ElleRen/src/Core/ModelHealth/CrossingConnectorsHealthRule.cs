/*
 * Reports connectors that cross other connectors, using the geometry resolved by
 * IntersectionResolver for each diagram. Each relation with at least one intersection gets its own
 * issue, graded by how many crossings it has. The number of per-connector issues is capped for
 * each diagram. When the cap is reached, one diagram-level warning is added and the remaining
 * relations of that diagram are skipped.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.ModelHealth
{
    public class CrossingConnectorsHealthRule : DiagramLayoutHealthRuleBase
    {
        public CrossingConnectorsHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.DIAGRAM.CROSSING_CONNECTORS"; }
        }

        public override string Name
        {
            get { return "Crossing connectors"; }
        }

        /// <summary>
        /// Cap on per-connector issues for one diagram; the counter restarts for every diagram
        /// group.
        /// </summary>
        public int MaxIssuesPerDiagram { get; set; } = 30;

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var issues = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                // The group key is the diagram itself, so each diagram with at least one grouped
                // element is resolved once.
                var diagram = group.Key;

                // A new resolver is built for every diagram, and its Resolve result is enumerated
                // as relation/intersection-list pairs.
                var resolver = new IntersectionResolver(diagram);
                var resolvedIntersections = resolver.Resolve();

                var reportedForDiagram = 0;

                foreach (var item in resolvedIntersections)
                {
                    var relation = item.Key;
                    var intersections = item.Value;

                    // Entries without a relation or with no intersections are skipped and do not
                    // count toward the cap.
                    if (relation == null || intersections == null || intersections.Count == 0)
                    {
                        continue;
                    }

                    // With 3 or more intersections the issue is an Info worth 3; with 1 or 2 it is
                    // a Hint worth 1.
                    issues.Add(new ModelHealthIssue
                    {
                        RuleId = Id,
                        Title = "Connector crosses another connector",
                        Description = $"Connector '{GetElementName(relation)}' in diagram '{GetDiagramName(diagram)}' " +
                                      $"has {intersections.Count} connector intersection(s).",
                        Recommendation = "Reroute the connector, move elements, or run smart layout to reduce connector crossings.",
                        Severity = intersections.Count >= 3
                            ? ModelHealthSeverity.Info
                            : ModelHealthSeverity.Hint,
                        Category = Category,
                        Target = relation,
                        DiagramContext = diagram,
                        ScoreImpact = intersections.Count >= 3 ? 3 : 1
                    });

                    reportedForDiagram++;

                    // The summary is added as soon as the counter reaches the cap. With the
                    // default of 30, the 30th connector issue is followed by one Warning worth 5
                    // aimed at the diagram. Any further crossing relations in that diagram are not
                    // reported.
                    if (reportedForDiagram >= MaxIssuesPerDiagram)
                    {
                        issues.Add(new ModelHealthIssue
                        {
                            RuleId = Id,
                            Title = "Too many connector crossings",
                            Description = $"Diagram '{GetDiagramName(diagram)}' contains more than " +
                                          $"{MaxIssuesPerDiagram} connector crossing issues.",
                            Recommendation = "Run smart layout or split the diagram into smaller diagrams.",
                            Severity = ModelHealthSeverity.Warning,
                            Category = Category,
                            Target = diagram,
                            DiagramContext = diagram,
                            ScoreImpact = 5
                        });

                        // Leaves only the current diagram's loop; later diagrams are still
                        // evaluated with a fresh counter.
                        break;
                    }
                }
            }

            return issues;
        }
    }
}
