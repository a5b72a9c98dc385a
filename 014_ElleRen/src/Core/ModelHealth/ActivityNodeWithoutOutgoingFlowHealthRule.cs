/*
 * Reports a warning for each activity node that has no outgoing object or control flow. For each
 * diagram group, it picks the activity-related nodes, builds that group's directed flow edges, and
 * checks each node's outgoing edge list. Each node with none yields a warning. The issue tells the
 * user to connect the node or end the path with a final node.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;
using ConcreteUmlInitialNode = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;
using ConcreteUmlMerge = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlMerge;

namespace ElleRen.Core.ModelHealth
{
    public class ActivityNodeWithoutOutgoingFlowHealthRule : DiagramSpecificHealthRuleBase
    {
        public ActivityNodeWithoutOutgoingFlowHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.ACTIVITY.NODE_WITHOUT_OUTGOING_FLOW"; }
        }

        public override string Name
        {
            get { return "Activity node without outgoing flow"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var issues = new List<ModelHealthIssue>();

            // No evaluation context is passed here, so the groups are not narrowed to the
            // context's diagram.
            foreach (var group in GetDiagramElementGroups(project))
            {
                // A node qualifies either by sitting on a UmlActivityDiagram, whatever its type,
                // or by being one of the listed activity node types on any diagram. Activity final
                // nodes are excluded in the first filter and initial nodes in the second, so
                // neither is ever reported.
                var nodes = GetNodeElements(group)
                    .Where(x => (x.ParentDiagram is UmlActivityDiagram
                        || x is ConcreteUmlAction
                        || x is ConcreteUmlActivity
                        || x is ConcreteUmlDecision
                        || x is ConcreteUmlMerge
                        || x is ConcreteUmlFork
                        || x is ConcreteUmlJoin
                        || x is ConcreteUmlInitialNode)
                        && !(x is ConcreteUmlActivityFinalNode))
                    .Where(x => !(x is ConcreteUmlInitialNode))
                    .ToList();

                // Only object flows and control flows count as edges, so a node whose only
                // connections are other relation types is still reported.
                var edges = GetDirectedEdges(
                    group,
                    x => x is ConcreteUmlObjectFlow || x is ConcreteUmlControlFlow);

                foreach (var node in nodes)
                {
                    var outgoing = GetOutgoingEdges(node, edges);

                    // An empty outgoing list means the node is a dead end for the flow; any single
                    // outgoing flow is enough to pass.
                    if (outgoing.Count == 0)
                    {
                        // Each dead-end node yields one Warning with a score impact of 3, aimed at
                        // the node and its own diagram.
                        issues.Add(CreateIssue(
                            Id,
                            "Activity node has no outgoing flow",
                            $"Activity node '{GetElementName(node)}' has no outgoing flow.",
                            "Connect the node to the next step or mark the path with a final node.",
                            node,
                            node.ParentDiagram,
                            ModelHealthSeverity.Warning,
                            3));
                    }
                }
            }

            return issues;
        }
    }
}
