/*
 * Reports each final state in a diagram that cannot be reached from any initial node by following
 * transitions. For each diagram group, Evaluate splits the node elements into initial nodes and
 * final states, and collects directed edges for ordinary and protocol transitions. It then asks
 * GetReachable for the set reachable from all initial nodes together. Every final state outside
 * that set becomes a Warning with score 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ConcreteUmlInitialNode = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects state diagram final states that are not reachable from any initial state.
/// </summary>
public class StateFinalStateNotReachableHealthRule : DiagramSpecificHealthRuleBase
{
    public StateFinalStateNotReachableHealthRule(DiagramHealthLayoutSettings settings = null)
        : base(settings)
    {
    }

    public override string Id
    {
        get { return "SIM.STATE.FINAL_STATE_NOT_REACHABLE"; }
    }

    public override string Name
    {
        get { return "Final state not reachable"; }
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
            List<IConcreteDiagramElement> nodeElements = GetNodeElements(diagramGroup);

            // Initial points are matched against ConcreteUmlInitialNode as imported through the
            // alias above.
            List<IConcreteDiagramElement> initialStates = nodeElements
                .Where(x => x is ConcreteUmlInitialNode)
                .ToList();

            List<IConcreteDiagramElement> finalStates = nodeElements
                .Where(x => x is ConcreteUmlFinalState)
                .ToList();

            // Without at least one initial node and one final state there is nothing to test, so
            // such a diagram produces no issue at all, rather than flagging every final state.
            if (initialStates.Count == 0 || finalStates.Count == 0)
            {
                continue;
            }

            // Only transitions and protocol transitions are followed; any other connector does not
            // make a final state reachable.
            List<DiagramEdge> transitionEdges = GetDirectedEdges(
                diagramGroup,
                x => x is ConcreteUmlTransition
                    || x is ConcreteUmlProtocolTransition);

            // Reachability is computed once per diagram and shared by all of its final states.
            HashSet<IConcreteDiagramElement> reachable = GetReachable(initialStates, transitionEdges);

            foreach (IConcreteDiagramElement finalState in finalStates)
            {
                if (reachable.Contains(finalState))
                {
                    continue;
                }

                // The issue is attached to the final state's own ParentDiagram rather than to the
                // group key.
                issues.Add(CreateIssue(
                    Id,
                    "Final state is not reachable",
                    $"Final state '{GetElementName(finalState)}' is not reachable from any initial state.",
                    "Connect the final state to a valid transition path or remove it if it is obsolete.",
                    finalState,
                    finalState.ParentDiagram,
                    ModelHealthSeverity.Warning,
                    4));
            }
        }

        return issues;
    }
}
