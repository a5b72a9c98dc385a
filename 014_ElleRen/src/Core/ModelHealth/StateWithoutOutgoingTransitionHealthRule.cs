/*
 * Reports each plain state that has no transition leading out of it. For each diagram group,
 * Evaluate takes the node elements that are ConcreteUmlState but neither an initial nor a final
 * state, and collects ordinary and protocol transition edges. It then asks GetOutgoingEdges for
 * each state. Every state with none becomes an Info issue with score 2, milder than the Warning
 * with score 3 used for states without incoming transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects regular state diagram states without outgoing transitions.
/// </summary>
public class StateWithoutOutgoingTransitionHealthRule : DiagramSpecificHealthRuleBase
{
    public StateWithoutOutgoingTransitionHealthRule(DiagramHealthLayoutSettings settings = null)
        : base(settings)
    {
    }

    public override string Id
    {
        get { return "SIM.STATE.STATE_WITHOUT_OUTGOING_TRANSITION"; }
    }

    public override string Name
    {
        get { return "State without outgoing transition"; }
    }

    public override IEnumerable<ModelHealthIssue> Evaluate(Core.Projecting.Project project, ModelHealthEvaluationContext context)
    {
        if (project == null)
        {
            return Array.Empty<ModelHealthIssue>();
        }

        List<ModelHealthIssue> issues = new List<ModelHealthIssue>();

        foreach (IGrouping<Diagram, IConcreteDiagramElement> diagramGroup in GetDiagramElementGroups(project))
        {
            // Final states are excluded because they are the sanctioned end of a path; initial
            // states are excluded by the same filter.
            List<IConcreteDiagramElement> states = GetNodeElements(diagramGroup)
                .Where(x => x is ConcreteUmlState)
                .Where(x => !(x is ConcreteUmlInitialState))
                .Where(x => !(x is ConcreteUmlFinalState))
                .ToList();

            // Only these two edge kinds count as outgoing, so a state left only through another
            // connector type is still reported.
            List<DiagramEdge> transitionEdges = GetDirectedEdges(
                diagramGroup,
                x => x is ConcreteUmlTransition || x is ConcreteUmlProtocolTransition);

            // A group with no plain states adds nothing.
            foreach (IConcreteDiagramElement state in states)
            {
                List<DiagramEdge> outgoingEdges = GetOutgoingEdges(state, transitionEdges);

                if (outgoingEdges.Count > 0)
                {
                    continue;
                }

                // Each state without outgoing edges produces its own issue, attached to the
                // state's ParentDiagram.
                issues.Add(CreateIssue(
                    Id,
                    "State has no outgoing transition",
                    $"State '{GetElementName(state)}' has no outgoing transition.",
                    "Add an outgoing transition, or mark the path with a final state if it intentionally terminates.",
                    state,
                    state.ParentDiagram,
                    ModelHealthSeverity.Info,
                    2));
            }
        }

        return issues;
    }
}
