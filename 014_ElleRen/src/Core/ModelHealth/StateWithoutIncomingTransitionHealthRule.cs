/*
 * Reports each plain state that no transition points into. For each diagram group, Evaluate takes
 * the node elements that are ConcreteUmlState but neither an initial nor a final state, and
 * collects ordinary and protocol transition edges. It then asks GetIncomingEdges for each state,
 * and every state with none becomes a Warning with score 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects regular state diagram states without incoming transitions.
/// </summary>
public class StateWithoutIncomingTransitionHealthRule : DiagramSpecificHealthRuleBase
{
    public StateWithoutIncomingTransitionHealthRule(DiagramHealthLayoutSettings settings = null)
        : base(settings)
    {
    }

    public override string Id
    {
        get { return "SIM.STATE.STATE_WITHOUT_INCOMING_TRANSITION"; }
    }

    public override string Name
    {
        get { return "State without incoming transition"; }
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
            // An element matching ConcreteUmlInitialState or ConcreteUmlFinalState is skipped even
            // when it is also a ConcreteUmlState.
            List<IConcreteDiagramElement> states = GetNodeElements(diagramGroup)
                .Where(x => x is ConcreteUmlState)
                .Where(x => !(x is ConcreteUmlInitialState))
                .Where(x => !(x is ConcreteUmlFinalState))
                .ToList();

            // Only these two edge kinds count as incoming, so a state reached only by another
            // connector type is still reported.
            List<DiagramEdge> transitionEdges = GetDirectedEdges(
                diagramGroup,
                x => x is ConcreteUmlTransition || x is ConcreteUmlProtocolTransition);

            // A group with no plain states adds nothing, even though its edges were still
            // collected.
            foreach (IConcreteDiagramElement state in states)
            {
                List<DiagramEdge> incomingEdges = GetIncomingEdges(state, transitionEdges);

                if (incomingEdges.Count > 0)
                {
                    continue;
                }

                // Each state without incoming edges produces its own issue, attached to the
                // state's ParentDiagram.
                issues.Add(CreateIssue(
                    Id,
                    "State has no incoming transition",
                    $"State '{GetElementName(state)}' has no incoming transition.",
                    "Add an incoming transition, or remove the state if it is not reachable.",
                    state,
                    state.ParentDiagram,
                    ModelHealthSeverity.Warning,
                    3));
            }
        }

        return issues;
    }
}
