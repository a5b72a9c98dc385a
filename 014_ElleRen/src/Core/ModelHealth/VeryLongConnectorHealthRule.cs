/*
 * Flags connectors much longer than is usual for their diagram. For each diagram group the
 * connector lengths are sorted to find the median, and a limit is derived from it with the
 * settings' multipliers. Each connector strictly above that limit becomes a hint costing one
 * point.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Reports connectors far longer than the diagram's median connector (mind maps allow more
    /// and an absolute floor).
    /// </summary>
    public class VeryLongConnectorHealthRule : DiagramLayoutHealthRuleBase
    {
        public VeryLongConnectorHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.DIAGRAM.VERY_LONG_CONNECTOR"; }
        }

        public override string Name
        {
            get { return "Very long connector"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var issues = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                var relations = GetRelations(group);
                // A diagram without connectors is skipped, because an empty length list has no
                // median.
                if (relations.Count == 0)
                {
                    continue;
                }
                var lengths = relations.Select(GetConnectorLength).OrderBy(x => x).ToList();
                // An odd count takes the middle value, an even count the mean of the two middle
                // ones: lengths 10, 20, 30 give 20; lengths 10, 20, 30, 40 give 25.
                double median = lengths.Count % 2 == 1
                    ? lengths[lengths.Count / 2]
                    : (lengths[lengths.Count / 2 - 1] + lengths[lengths.Count / 2]) / 2.0;
                // For a mind map the limit never drops below the minimum length. With a median of
                // 25 and a multiplier of 3, a plain diagram's limit is 75.
                double limit = IsMindMap(group.Key)
                    ? Math.Max(median * Settings.MindMapLongConnectorMedianMultiplier, Settings.MindMapMinimumLongConnectorLength)
                    : median * Settings.LongConnectorMedianMultiplier;

                foreach (var relation in relations)
                {
                    var length = GetConnectorLength(relation);
                    // Strictly greater, so a connector exactly at the limit is not reported.
                    if (length > limit)
                    {
                        // The description rounds length, limit and median to whole numbers.
                        issues.Add(new ModelHealthIssue
                        {
                            RuleId = Id,
                            Title = "Connector is very long",
                            Description = $"Connector '{GetElementName(relation)}' in diagram '{GetDiagramName(relation.ParentDiagram)}' " +
                                          $"is {length:0} long, more than {limit:0} ({median:0} is the diagram's median).",
                            Recommendation = "Move the connected elements closer together, or run smart layout.",
                            Severity = ModelHealthSeverity.Hint,
                            Category = Category,
                            Target = relation,
                            DiagramContext = relation.ParentDiagram,
                            ScoreImpact = 1
                        });
                    }
                }
            }

            return issues;
        }
    }
}
