/*
 * Reports each use case that no connector in its diagram touches, as a warning costing three
 * points. Elements are grouped per diagram, and edges and nodes are found through the base class
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class UnconnectedUseCaseHealthRule : DiagramSpecificHealthRuleBase
    {
        public UnconnectedUseCaseHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.USECASE.UNCONNECTED_USE_CASE";
        public override string Name => "Unconnected use case";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            // A null project gives an empty result instead of an exception.
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                // The predicate accepts every edge of the group, so a connector of any kind
                // counts.
                var edges = GetDirectedEdges(group, x => true);

                foreach (var useCase in GetNodeElements(group).Where(x => x is ConcreteUmlUseCase))
                {
                    // Ends are compared by reference identity; an edge touching the use case at
                    // either end clears it.
                    if (edges.Any(x => ReferenceEquals(x.From, useCase) || ReferenceEquals(x.To, useCase)))
                    {
                        continue;
                    }

                    result.Add(CreateIssue(Id, "Use case is not connected",
                        $"Use case '{GetElementName(useCase)}' in diagram '{GetDiagramName(useCase.ParentDiagram)}' is not connected to any actor or use case.",
                        "Connect the use case to the actors that use it or to the use cases it includes or extends.",
                        useCase, useCase.ParentDiagram, ModelHealthSeverity.Warning, 3));
                }
            }

            return result;
        }
    }
}
