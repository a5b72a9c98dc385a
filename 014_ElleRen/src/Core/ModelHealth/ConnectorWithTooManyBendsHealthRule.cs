/*
 * Flags connectors whose routed path has more bend points than the layout settings allow. It walks
 * every relation in every diagram group and counts its control points as bends. Any connector
 * above Settings.MaxConnectorBendPoints is reported. Severity and score rise once the count
 * reaches twice the limit.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.ModelHealth
{
    public class ConnectorWithTooManyBendsHealthRule : DiagramLayoutHealthRuleBase
    {
        public ConnectorWithTooManyBendsHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.DIAGRAM.CONNECTOR_TOO_MANY_BENDS"; }
        }

        public override string Name
        {
            get { return "Connector with too many bends"; }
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
                // Every ConcreteRelation in the group is checked, regardless of the diagram type
                // it belongs to.
                foreach (var relation in GetRelations(group))
                {
                    // Bends are the relation's control points only; the endpoints attached to the
                    // connected elements are not counted.
                    var bendCount = GetConnectorBendCount(relation);

                    // The comparison is strict, so a connector with exactly the allowed number of
                    // bends passes.
                    if (bendCount > Settings.MaxConnectorBendPoints)
                    {
                        // Severity and score depend on how far the limit is exceeded. With a
                        // maximum of 4, a connector with 5 to 7 bends gets a Hint worth 1, and one
                        // with 8 or more gets an Info worth 3. With a maximum of 0, every bent
                        // connector lands in the Info tier.
                        issues.Add(new ModelHealthIssue
                        {
                            RuleId = Id,
                            Title = "Connector has too many bends",
                            Description = $"Connector '{GetElementName(relation)}' in diagram '{GetDiagramName(relation.ParentDiagram)}' " +
                                          $"has {bendCount} bend points. The recommended maximum is {Settings.MaxConnectorBendPoints}.",
                            Recommendation = "Simplify the connector path, reroute the connector, or run smart layout.",
                            Severity = bendCount >= Settings.MaxConnectorBendPoints * 2
                                ? ModelHealthSeverity.Info
                                : ModelHealthSeverity.Hint,
                            Category = Category,
                            Target = relation,
                            DiagramContext = relation.ParentDiagram,
                            ScoreImpact = bendCount >= Settings.MaxConnectorBendPoints * 2 ? 3 : 1
                        });
                    }
                }
            }

            return issues;
        }
    }
}
