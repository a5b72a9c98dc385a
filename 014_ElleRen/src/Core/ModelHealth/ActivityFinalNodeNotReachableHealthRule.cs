/*
 * Flags activity final nodes that cannot be reached by following object or control flows from any
 * initial node in the same diagram. For each diagram group returned by the base class, it splits
 * the node elements into initial and final nodes, builds directed edges from the flow relations,
 * gets the reachable set from GetReachable, and adds a warning for each final node outside that
 * set. A diagram that lacks either an initial or a final node is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ConcreteUmlInitialNode = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;

namespace ElleRen.Core.ModelHealth
{
    public class ActivityFinalNodeNotReachableHealthRule : DiagramSpecificHealthRuleBase
    {
        public ActivityFinalNodeNotReachableHealthRule(
            DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id =>
            "SIM.ACTIVITY.FINAL_NODE_NOT_REACHABLE";

        public override string Name =>
            "Activity final node not reachable";

        public override IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            // A null project gives an empty result instead of an exception.
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            List<ModelHealthIssue> issues =
                new List<ModelHealthIssue>();

            foreach (IGrouping<Diagram, IConcreteDiagramElement> group in
                GetDiagramElementGroups(project, null))
            {
                List<IConcreteDiagramElement> nodes =
                    GetNodeElements(group);

                List<IConcreteDiagramElement> initialNodes =
                    nodes
                        .Where(x => x is ConcreteUmlInitialNode)
                        .ToList();

                List<IConcreteDiagramElement> finalNodes =
                    nodes
                        .Where(x => x is ConcreteUmlActivityFinalNode)
                        .ToList();

                // With no initial node every final node would count as unreachable, and with no
                // final node there is nothing to check, so such diagrams add no issues here.
                if (initialNodes.Count == 0 ||
                    finalNodes.Count == 0)
                {
                    continue;
                }

                // Only object and control flows become edges, so a final node joined to the flow
                // only by some other relation kind still counts as unreachable.
                List<DiagramEdge> edges =
                    GetDirectedEdges(
                        group,
                        x =>
                            x is ConcreteUmlObjectFlow ||
                            x is ConcreteUmlControlFlow);

                // The initial nodes are passed together, so one set covers all of them.
                HashSet<IConcreteDiagramElement> reachable =
                    GetReachable(initialNodes, edges);

                foreach (IConcreteDiagramElement finalNode in finalNodes)
                {
                    // A final node reached from any one initial node passes, even if other initial
                    // nodes cannot reach it.
                    if (!reachable.Contains(finalNode))
                    {
                        // The issue is attached to the final node itself and its parent diagram,
                        // with Warning severity.
                        issues.Add(CreateIssue(
                            Id,
                            "Final node is not reachable",
                            "Final node '" + GetElementName(finalNode) +
                            "' is not reachable from any initial node.",
                            "Connect the final node to a valid activity flow or remove it if it is obsolete.",
                            finalNode,
                            finalNode.ParentDiagram,
                            ModelHealthSeverity.Warning,
                            4));
                    }
                }
            }

            return issues;
        }
    }
}
