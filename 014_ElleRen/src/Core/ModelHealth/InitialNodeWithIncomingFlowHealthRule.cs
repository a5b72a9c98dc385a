/*
 * Reports initial nodes of activity diagrams that receive incoming control or object flows. Per
 * diagram group, Evaluate collects nodes of the aliased initial-node type and builds the directed
 * flow edge list only when such nodes exist. It then asks the base class for each initial node's
 * incoming edges among them. Each initial node with at least one incoming flow produces one
 * Warning issue, score impact 4, stating how many flows arrive.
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
    public class InitialNodeWithIncomingFlowHealthRule : DiagramSpecificHealthRuleBase
    {
        public InitialNodeWithIncomingFlowHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.ACTIVITY.INITIAL_NODE_WITH_INCOMING_FLOW"; }
        }

        public override string Name
        {
            get { return "Initial node with incoming flow"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                // The using alias binds ConcreteUmlInitialNode to the UmlObjects type, so only
                // that type is matched here, not ConcreteUmlInitialState, which the state-machine
                // rule checks.
                var initialNodes = GetNodeElements(diagramGroup)
                    .Where(x => x is ConcreteUmlInitialNode)
                    .ToList();

                if (!initialNodes.Any())
                    continue;

                // Built once per diagram and shared by every initial node in it, rather than
                // rebuilt per node.
                var flowEdges = GetDirectedEdges(diagramGroup, IsActivityFlow);

                foreach (var initialNode in initialNodes)
                {
                    var incoming = GetIncomingEdges(initialNode, flowEdges);

                    if (!incoming.Any())
                        continue;

                    issues.Add(CreateIssue(
                        Id,
                        "Initial node has incoming flow",
                        "Initial node '" + GetElementName(initialNode) + "' has " + incoming.Count + " incoming flow(s).",
                        "Remove incoming flows from the initial node. An initial node should only start activity flow.",
                        initialNode,
                        initialNode.ParentDiagram,
                        ModelHealthSeverity.Warning,
                        4));
                }
            }

            return issues;
        }

        /// <summary>
        /// Same flow filter as in the final-node rule, so both activity checks consider the same
        /// edge kinds.
        /// </summary>
        private bool IsActivityFlow(IConcreteDiagramElement element)
        {
            return element is ConcreteUmlControlFlow ||
                   element is ConcreteUmlObjectFlow;
        }
    }
}
