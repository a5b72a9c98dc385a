/*
 * Flags generalization relations drawn so that their target element sits clearly below their
 * source. For each diagram group, Evaluate gets the directed generalization edges from the base
 * class and compares the Y of the centers of both ends. It reports one Info issue with score
 * impact 1 per offending edge, targeting the relation itself rather than either class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class GeneralizationPointsDownHealthRule : DiagramSpecificHealthRuleBase
    {
        public GeneralizationPointsDownHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.CLASS.GENERALIZATION_POINTS_DOWN"; }
        }

        public override string Name
        {
            get { return "Generalization points down"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                // Edges are filtered only by type; each edge exposes From, To and the underlying
                // Relation that the issue points at.
                var edges = GetDirectedEdges(
                    diagramGroup,
                    x => x is ConcreteUmlGeneralization);

                foreach (var edge in edges)
                {
                    var fromCenter = GetCenter(edge.From);
                    // The 30-unit margin lets small offsets pass: with From centered at Y=100, To
                    // at Y=130 is accepted while To at Y=131 is reported.
                    var toCenter = GetCenter(edge.To);

                    // Generalization usually points from subclass to superclass.
                    // So 'From' should normally be the visually lower element.
                    if (toCenter.Y <= fromCenter.Y + 30f)
                        continue;

                    issues.Add(CreateIssue(
                        Id,
                        "Generalization points down",
                        "Generalization from '" + GetElementName(edge.From) + "' to '" + GetElementName(edge.To) +
                        "' points downward in diagram '" + GetDiagramName(edge.Relation.ParentDiagram) + "'.",
                        "Place the superclass above the subclass so inheritance direction is visually easier to read.",
                        edge.Relation,
                        edge.Relation.ParentDiagram,
                        ModelHealthSeverity.Info,
                        1));
                }
            }

            return issues;
        }
    }
}
