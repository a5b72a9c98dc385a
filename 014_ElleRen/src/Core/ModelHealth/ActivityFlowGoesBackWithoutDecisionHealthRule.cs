/*
 * Reports object or control flows that run upward on the diagram when neither end is a decision
 * node. For each diagram group it gathers the directed flow edges, skips any edge that touches a
 * ConcreteUmlDecision, compares the vertical centers of its two ends, and adds an Info issue on
 * the relation when the target sits more than 30 units above the source. Unlike the reachability
 * rule, it needs no initial or final nodes in the diagram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;

namespace ElleRen.Core.ModelHealth
{
    public class ActivityFlowGoesBackWithoutDecisionHealthRule : DiagramSpecificHealthRuleBase
    {
        public ActivityFlowGoesBackWithoutDecisionHealthRule(
            DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id =>
            "SIM.ACTIVITY.FLOW_GOES_BACK_WITHOUT_DECISION";

        public override string Name =>
            "Flow goes back without decision";

        public override IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            List<ModelHealthIssue> issues =
                new List<ModelHealthIssue>();

            foreach (IGrouping<Diagram, IConcreteDiagramElement> group in
                GetDiagramElementGroups(project, null))
            {
                List<DiagramEdge> edges =
                    GetDirectedEdges(
                        group,
                        x =>
                            x is ConcreteUmlObjectFlow ||
                            x is ConcreteUmlControlFlow);

                foreach (DiagramEdge edge in edges)
                {
                    // A loop routed through a decision is accepted, so an edge whose source or
                    // target is a decision is never reported, whatever its direction.
                    if (edge.From is ConcreteUmlDecision ||
                        edge.To is ConcreteUmlDecision)
                    {
                        continue;
                    }

                    PointF fromCenter = GetCenter(edge.From);
                    PointF toCenter = GetCenter(edge.To);

                    // Smaller Y is higher on the diagram, and the 30-unit margin lets nearly level
                    // nodes pass; with the source center at Y 200, a target at Y 160 is flagged
                    // (160 < 170), but a target at Y 175 is not.
                    bool flowsUpwards =
                        toCenter.Y < fromCenter.Y - 30;

                    if (!flowsUpwards)
                        continue;

                    // The issue points at the relation and its diagram rather than at either node,
                    // with Info severity.
                    issues.Add(CreateIssue(
                        Id,
                        "Flow goes back without decision",
                        "Flow from '" +
                        GetElementName(edge.From) +
                        "' to '" +
                        GetElementName(edge.To) +
                        "' goes upward without a decision node.",
                        "Use a decision/merge structure for loops or rearrange the activity flow to keep the main flow top-to-bottom.",
                        edge.Relation,
                        edge.Relation.ParentDiagram,
                        ModelHealthSeverity.Info,
                        2));
                }
            }

            return issues;
        }
    }
}
