/*
 * Warns about every actor in a diagram that has no edge at either end. For each diagram group, it
 * takes the actor node elements and all directed edges. It reports an actor with impact 3 when no
 * edge starts or ends at that exact object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class UnconnectedActorHealthRule : DiagramSpecificHealthRuleBase
    {
        public UnconnectedActorHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.USECASE.UNCONNECTED_ACTOR";
        public override string Name => "Unconnected actor";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                var nodes = GetNodeElements(group);
                var actors = nodes.Where(x => x is ConcreteUmlActor).ToList();
                // The predicate accepts every relation, so an edge of any kind counts as
                // connecting the actor, not just a use-case link.
                var edges = GetDirectedEdges(group, x => true);

                foreach (var actor in actors)
                {
                    // Matching is by reference, so an edge attached to a different object with the
                    // same name does not count.
                    if (edges.Any(x => ReferenceEquals(x.From, actor) || ReferenceEquals(x.To, actor)))
                    {
                        continue;
                    }

                    result.Add(CreateIssue(Id, "Actor is not connected",
                        $"Actor '{GetElementName(actor)}' in diagram '{GetDiagramName(actor.ParentDiagram)}' is not connected to any use case.",
                        "Connect the actor to related use cases or remove it from the diagram if it is not relevant.",
                        actor, actor.ParentDiagram, ModelHealthSeverity.Warning, 3));
                }
            }

            return result;
        }
    }
}
