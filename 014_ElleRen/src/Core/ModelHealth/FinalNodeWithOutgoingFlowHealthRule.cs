/*
 * Reports activity final and flow final nodes that have outgoing control or object flows. For each
 * diagram group from the base class, Evaluate first collects the final nodes and builds the list
 * of directed flow edges only when at least one exists. It then asks the base class for each final
 * node's outgoing edges among them. Every final node with one or more outgoing flows yields a
 * single Warning issue with score impact 4, whose description carries the edge count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;

namespace ElleRen.Core.ModelHealth
{
    public class FinalNodeWithOutgoingFlowHealthRule : DiagramSpecificHealthRuleBase
    {
        public FinalNodeWithOutgoingFlowHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.ACTIVITY.FINAL_NODE_WITH_OUTGOING_FLOW"; }
        }

        public override string Name
        {
            get { return "Final node with outgoing flow"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                var finalNodes = GetNodeElements(diagramGroup)
                    .Where(IsActivityFinalOrFlowFinalNode)
                    .ToList();

                // Diagrams without final nodes are skipped before any edge list is built for them.
                if (!finalNodes.Any())
                    continue;

                // Only control and object flows count as edges here; other relations leaving a
                // final node are ignored.
                var flowEdges = GetDirectedEdges(diagramGroup, IsActivityFlow);

                foreach (var finalNode in finalNodes)
                {
                    var outgoing = GetOutgoingEdges(finalNode, flowEdges);

                    if (!outgoing.Any())
                        continue;

                    issues.Add(CreateIssue(
                        Id,
                        "Final node has outgoing flow",
                        "Final node '" + GetElementName(finalNode) + "' has " + outgoing.Count + " outgoing flow(s).",
                        "Remove outgoing flows from final nodes. Activity final and flow final nodes should terminate flow paths.",
                        finalNode,
                        finalNode.ParentDiagram,
                        ModelHealthSeverity.Warning,
                        4));
                }
            }

            return issues;
        }

        /// <summary>
        /// Matches both final-node kinds; any other node type never enters the check.
        /// </summary>
        private bool IsActivityFinalOrFlowFinalNode(IConcreteDiagramElement element)
        {
            return element is ConcreteUmlActivityFinalNode ||
                   element is ConcreteUmlFlowFinal;
        }

        private bool IsActivityFlow(IConcreteDiagramElement element)
        {
            return element is ConcreteUmlControlFlow ||
                   element is ConcreteUmlObjectFlow;
        }
    }
}
