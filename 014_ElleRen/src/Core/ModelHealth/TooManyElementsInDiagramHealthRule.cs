/*
 * Raises one issue for each non-mind-map diagram whose node element count exceeds
 * Settings.MaxElementsPerDiagram. Severity and score rise once the count reaches one and a half
 * times that maximum.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class TooManyElementsInDiagramHealthRule : DiagramLayoutHealthRuleBase
    {
        public TooManyElementsInDiagramHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.DIAGRAM.TOO_MANY_ELEMENTS";
        public override string Name => "Too many elements in diagram";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                var diagram = group.Key;

                // Mind maps are exempt from the size limit.
                if (IsMindMap(diagram))
                {
                    continue;
                }

                // Only the elements returned by GetNodeElements are counted, and this is the
                // figure shown in the message.
                var elementCount = GetNodeElements(group).Count;

                // A count equal to the maximum passes.
                if (elementCount <= Settings.MaxElementsPerDiagram)
                {
                    continue;
                }

                // With a maximum of 40, 41 to 59 elements give Info with impact 2, and 60 or more
                // give Warning with impact 4.
                result.Add(new ModelHealthIssue
                {
                    RuleId = Id,
                    Title = "Diagram contains too many elements",
                    Description =
                        $"Diagram '{GetDiagramName(diagram)}' contains {elementCount} elements. " +
                        $"The recommended maximum is {Settings.MaxElementsPerDiagram}.",
                    Recommendation = "Split the diagram into smaller focused diagrams, extract nested diagrams, or hide less relevant elements.",
                    Severity = elementCount >= Settings.MaxElementsPerDiagram * 1.5
                        ? ModelHealthSeverity.Warning
                        : ModelHealthSeverity.Info,
                    Category = Category,
                    Target = diagram,
                    DiagramContext = diagram,
                    ScoreImpact = elementCount >= Settings.MaxElementsPerDiagram * 1.5 ? 4 : 2
                });
            }

            return result;
        }
    }
}
