/*
 * Flags diagrams whose styling has drifted: too many distinct style classes, a high share of
 * elements styled without any class, or one element type spread over many classes. Evaluate walks
 * each diagram group, skips mind maps and diagrams where every element has the default style, then
 * passes the same styled-element list to the three checks in turn. The class-count and
 * local-override checks add at most one issue per diagram, while the per-type check adds one issue
 * for each offending element type. All thresholds come from Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.ModelHealth
{
    public class StyleUsageHealthRule : DiagramStyleHealthRuleBase
    {
        public StyleUsageHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.STYLE.USAGE";
        public override string Name => "Style usage";

        /// <summary>
        /// A null project yields an empty result rather than an error.
        /// </summary>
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

                if (IsMindMap(diagram))
                {
                    continue;
                }

                // Only elements whose style differs from the default reach the checks; each
                // element is cast to IStyleable here.
                var styledElements = group
                    .Where(x => !((IStyleable)x).HasDefaultStyle)
                    .ToList();

                // A diagram where every element has the default style produces no style issues, so
                // none of the three checks runs.
                if (styledElements.Count == 0)
                {
                    continue;
                }

                EvaluateStyleClassCount(diagram, styledElements, result);
                EvaluateLocalStyleOverrides(diagram, styledElements, result);
                EvaluateStyleClassesPerElementType(diagram, styledElements, result);
            }

            return result;
        }

        private void EvaluateStyleClassCount(
            Diagram diagram,
            List<IConcreteDiagramElement> styledElements,
            List<ModelHealthIssue> result)
        {
            // Names are deduplicated and sorted, so the count is of distinct classes and the
            // listed names come out in alphabetical order.
            var styleClassNames = styledElements
                .Where(x => ((IStyleable)x).StyleClass != null)
                .Select(GetStyleClassName)
                .Distinct()
                .OrderBy(x => x)
                .ToList();

            // A count equal to the maximum still passes; only a count above it is reported.
            if (styleClassNames.Count <= Settings.MaxStyleClassesPerDiagram)
            {
                return;
            }

            // Severity and score step up at 1.5 times the maximum. With a maximum of 8, 9 to 11
            // classes give Info with impact 1, and 12 or more give Warning with impact 3. The
            // description lists at most 12 names and adds an ellipsis when there are more.
            result.Add(new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Diagram uses many style classes",
                Description =
                    $"Diagram '{GetDiagramName(diagram)}' uses {styleClassNames.Count} different style classes. " +
                    $"Recommended maximum is {Settings.MaxStyleClassesPerDiagram}. " +
                    $"Used style classes: {string.Join(", ", styleClassNames.Take(12))}" +
                    (styleClassNames.Count > 12 ? ", ..." : "") + ".",
                Recommendation = "Reduce the number of style classes or group related visual variants into a smaller, consistent style set.",
                Severity = styleClassNames.Count >= Settings.MaxStyleClassesPerDiagram * 1.5
                    ? ModelHealthSeverity.Warning
                    : ModelHealthSeverity.Info,
                Category = Category,
                Target = diagram,
                DiagramContext = diagram,
                ScoreImpact = styleClassNames.Count >= Settings.MaxStyleClassesPerDiagram * 1.5 ? 3 : 1
            });
        }

        /// <summary>
        /// Reports a diagram when styled elements that have no style class make up at least
        /// MaxLocalStyleOverrideRatio of the diagram's elements.
        /// </summary>
        private void EvaluateLocalStyleOverrides(
            Diagram diagram,
            List<IConcreteDiagramElement> styledElements,
            List<ModelHealthIssue> result)
        {
            // A styled element with no style class is counted as a local override, because its
            // look differs from the default with no class behind it.
            var localStyleElements = styledElements
                .Where(x => ((IStyleable)x).StyleClass == null)
                .ToList();

            if (localStyleElements.Count == 0)
            {
                return;
            }

            // The ratio uses diagram.ElementCount, not the styled list. For example, 5 local
            // overrides in a diagram of 20 elements give 0.25, which is reported when the setting
            // is 0.25 or lower.
            var ratio = (double)localStyleElements.Count / diagram.ElementCount;

            if (ratio < Settings.MaxLocalStyleOverrideRatio)
            {
                return;
            }

            // At most six element names are shown, followed by an ellipsis when there are more.
            var examples = string.Join(", ", localStyleElements.Take(6).Select(GetElementName));

            if (localStyleElements.Count > 6)
            {
                examples += ", ...";
            }

            result.Add(new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Diagram uses many local style overrides",
                Description =
                    $"Diagram '{GetDiagramName(diagram)}' contains {localStyleElements.Count} element(s) with local style overrides " +
                    $"out of {styledElements.Count} styled element(s), approximately {ratio:P0}. " +
                    $"Examples: {examples}.",
                Recommendation = "Assign style classes to repeated visual variants. Local overrides should be used mainly for intentional exceptions.",
                Severity = ModelHealthSeverity.Info,
                Category = Category,
                Target = diagram,
                DiagramContext = diagram,
                ScoreImpact = 2
            });
        }

        /// <summary>
        /// Reports each element type that has at least four class-styled elements and uses more
        /// distinct classes than MaxStyleClassesPerElementType allows.
        /// </summary>
        private void EvaluateStyleClassesPerElementType(
            Diagram diagram,
            List<IConcreteDiagramElement> styledElements,
            List<ModelHealthIssue> result)
        {
            // Types with fewer than four class-styled elements are dropped, so a small set never
            // trips this check, however many classes it uses.
            var elementTypes = styledElements
                .Where(x => ((IStyleable)x).StyleClass != null)
                .GroupBy(GetElementTypeName)
                .Where(x => x.Count() >= 4)
                .ToList();

            foreach (var elementType in elementTypes)
            {
                var styleClasses = elementType
                    .Select(GetStyleClassName)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                // Reaching the per-type maximum exactly is accepted. Above it, the description
                // lists up to ten class names and then an ellipsis.
                if (styleClasses.Count <= Settings.MaxStyleClassesPerElementType)
                {
                    continue;
                }

                result.Add(new ModelHealthIssue
                {
                    RuleId = Id,
                    Title = "Element type uses many style classes",
                    Description =
                        $"In diagram '{GetDiagramName(diagram)}', element type '{elementType.Key}' uses {styleClasses.Count} different style classes. " +
                        $"Used style classes: {string.Join(", ", styleClasses.Take(10))}" +
                        (styleClasses.Count > 10 ? ", ..." : "") + ".",
                    Recommendation = "Use fewer style variants for the same element type unless the differences encode meaningful information.",
                    Severity = ModelHealthSeverity.Info,
                    Category = Category,
                    Target = diagram,
                    DiagramContext = diagram,
                    ScoreImpact = 1
                });
            }
        }
    }
}
