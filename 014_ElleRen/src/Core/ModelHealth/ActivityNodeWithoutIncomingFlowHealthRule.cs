/*
 * Warns about activity nodes that have no incoming object or control flow. For each diagram group
 * it keeps the node elements that either lie on an activity diagram or are one of the listed
 * activity node types, removes initial nodes, builds the directed flow edges of that diagram, and
 * reports each remaining node whose incoming edge count is zero. Each reported node gets one
 * Warning issue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ConcreteUmlInitialNode = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;
using ConcreteUmlMerge = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlMerge;

namespace ElleRen.Core.ModelHealth
{
    public class ActivityNodeWithoutIncomingFlowHealthRule : DiagramSpecificHealthRuleBase
    {
        public ActivityNodeWithoutIncomingFlowHealthRule(
            DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id =>
            "SIM.ACTIVITY.NODE_WITHOUT_INCOMING_FLOW";

        public override string Name =>
            "Activity node without incoming flow";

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
                // The first filter is an OR: any node on a UmlActivityDiagram qualifies whatever
                // its type, and the listed activity types qualify on any diagram. Initial nodes
                // pass the first filter but are then dropped, because as starting points they are
                // expected to have no incoming flow.
                List<IConcreteDiagramElement> nodes =
                    GetNodeElements(group)
                        .Where(x =>
                            x.ParentDiagram is UmlActivityDiagram ||
                            x is ConcreteUmlAction ||
                            x is ConcreteUmlActivity ||
                            x is ConcreteUmlDecision ||
                            x is ConcreteUmlMerge ||
                            x is ConcreteUmlFork ||
                            x is ConcreteUmlJoin ||
                            x is ConcreteUmlFlowFinal ||
                            x is ConcreteUmlActivityFinalNode ||
                            x is ConcreteUmlInitialNode)
                        .Where(x => !(x is ConcreteUmlInitialNode))
                        .ToList();

                // Only object and control flows count, so a node reached only through another
                // relation kind is still reported.
                List<DiagramEdge> edges =
                    GetDirectedEdges(
                        group,
                        x =>
                            x is ConcreteUmlObjectFlow ||
                            x is ConcreteUmlControlFlow);

                foreach (IConcreteDiagramElement node in nodes)
                {
                    // Edges come from this group alone, so a flow recorded under another diagram
                    // does not count toward this node's incoming total.
                    int incomingCount =
                        GetIncomingEdges(node, edges).Count;

                    if (incomingCount > 0)
                        continue;

                    // The issue is attached to the node and its parent diagram, with Warning
                    // severity.
                    issues.Add(CreateIssue(
                        Id,
                        "Activity node has no incoming flow",
                        "Activity node '" +
                        GetElementName(node) +
                        "' has no incoming flow.",
                        "Connect the node to the activity flow or remove it if it is not reachable.",
                        node,
                        node.ParentDiagram,
                        ModelHealthSeverity.Warning,
                        3));
                }
            }

            return issues;
        }
    }
}
