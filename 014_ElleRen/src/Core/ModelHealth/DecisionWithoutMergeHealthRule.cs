/*
 * Reports decision nodes that branch into several flows when no merge node can be reached from any
 * of those branches. Within each diagram group, it collects the node elements and the directed
 * object and control flow edges. It then follows each outgoing branch of every decision through
 * the reachable nodes, looking for a ConcreteUmlMerge.
 */
using GarreTix;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;
using ConcreteUmlObjectFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow;
using ConcreteUmlControlFlow = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow;
using ConcreteUmlMerge = ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlMerge;

namespace ElleRen.Core.ModelHealth
{
    public class DecisionWithoutMergeHealthRule : DiagramSpecificHealthRuleBase
    {
        public DecisionWithoutMergeHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.ACTIVITY.DECISION_WITHOUT_MERGE"; }
        }

        public override string Name
        {
            get { return "Decision without merge"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var issues = new List<ModelHealthIssue>();

            // Unlike the other rules in this set, the context is passed on, so the groups are
            // narrowed to the context's diagram when a context is given.
            foreach (var group in GetDiagramElementGroups(project, context))
            {
                var nodes = GetNodeElements(group);
                var edges = GetDirectedEdges(
                    group,
                    x => x is ConcreteUmlObjectFlow || x is ConcreteUmlControlFlow);

                // The whole group is searched for decisions, whatever the diagram type.
                var decisions = nodes
                    .Where(x => x is ConcreteUmlDecision)
                    .ToList();

                foreach (var decision in decisions)
                {
                    var outgoing = GetOutgoingEdges(decision, edges);

                    // A decision with zero or one outgoing flow has nothing to rejoin, so it is
                    // skipped.
                    if (outgoing.Count <= 1)
                    {
                        continue;
                    }

                    // Each branch target is explored separately. One branch that can reach any
                    // merge is enough to clear the decision, even if the other branches never
                    // rejoin.
                    var nearbyMergeExists = outgoing
                        .Select(x => x.To)
                        .Any(x => GetReachable([x], edges).Any(y => y is ConcreteUmlMerge));

                    if (!nearbyMergeExists)
                    {
                        // Missing merges are rated as Info with a score impact of 2.
                        issues.Add(CreateIssue(
                            Id,
                            "Decision has no reachable merge",
                            $"Decision node '{GetElementName(decision)}' has multiple outgoing flows, " +
                            "but no reachable merge node was found.",
                            "Add a merge node where alternative branches join, unless the branches intentionally terminate independently.",
                            decision,
                            decision.ParentDiagram,
                            ModelHealthSeverity.Info,
                            2));
                    }
                }
            }

            return issues;
        }
    }
}
