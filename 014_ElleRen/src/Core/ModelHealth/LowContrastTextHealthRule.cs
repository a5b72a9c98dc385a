/*
 * Checks the text colors of styled diagram elements against their background colors and reports
 * combinations whose contrast ratio falls below a required minimum. Evaluate walks each diagram's
 * elements and pulls issues lazily from EvaluateElement. Once
 * Settings.MaxLowContrastIssuesPerDiagram issues have been added for a diagram, it appends one
 * summary issue from CreateLimitIssue and stops that diagram. EvaluateElement uses shared helpers
 * for background colors, text styles, contrast ratios and the required ratio per text style, and
 * CreateContrastIssue grades each finding by how far it falls short.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.ModelHealth
{
    public class LowContrastTextHealthRule : DiagramStyleHealthRuleBase
    {
        public LowContrastTextHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.STYLE.LOW_TEXT_CONTRAST"; }
        }

        public override string Name
        {
            get { return "Low text contrast"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                var issuesForDiagram = 0;
                var limitReached = false;

                // Null elements and elements without a style are filtered out before evaluation.
                foreach (var element in diagramGroup.Where(x => x?.Style != null))
                {
                    foreach (var issue in EvaluateElement(element))
                    {
                        issues.Add(issue);
                        issuesForDiagram++;

                        // The check runs after adding, so the limit issue follows the last counted
                        // contrast issue: with a limit of 10, a diagram reports ten issues plus
                        // the summary, and a limit of zero or less still lets one issue through.
                        if (issuesForDiagram >= Settings.MaxLowContrastIssuesPerDiagram)
                        {
                            issues.Add(CreateLimitIssue(diagramGroup.Key));
                            limitReached = true;
                            break;
                        }
                    }

                    // The inner break only leaves the current element's issues; this flag also
                    // stops the remaining elements of the same diagram, and the next diagram
                    // starts counting from zero.
                    if (limitReached)
                        break;
                }
            }

            return issues;
        }

        private IEnumerable<ModelHealthIssue> EvaluateElement(IConcreteDiagramElement element)
        {
            var style = element.Style;

            if (style == null)
                yield break;

            var backgroundColors = GetBackgroundColors(style);

            // An element with no background colors yields nothing, since there is nothing to
            // compare its text against.
            if (backgroundColors.Count == 0)
                yield break;

            foreach (var textStyle in GetTextStyles(element, style))
            {
                var textStyleValue = textStyle.TextStyle;

                if (textStyleValue == null)
                    continue;

                var textColor = CompositeOverWhite(textStyleValue.Color);

                // Text whose converted color has zero alpha is skipped.
                if (textColor.A == 0)
                    continue;

                // The lowest ratio over all background colors decides, so text must meet the
                // requirement against every background the style provides.
                var worstContrast = backgroundColors
                    .Select(backgroundColor => GetContrastRatio(textColor, backgroundColor))
                    .DefaultIfEmpty(21d)
                    .Min();

                var requiredContrast = GetRequiredContrastRatio(textStyleValue);

                if (worstContrast >= requiredContrast)
                    continue;

                // The background giving that lowest ratio is looked up again for the message; on
                // ties the first in list order wins.
                var worstBackground = backgroundColors
                    .OrderBy(backgroundColor => GetContrastRatio(textColor, backgroundColor))
                    .First();

                yield return CreateContrastIssue(
                    element,
                    textStyle.Name,
                    textColor,
                    worstBackground,
                    worstContrast,
                    requiredContrast);
            }
        }

        /// <summary>
        /// Findings below 65% of the required ratio become Warnings with score impact 3, and the
        /// others Info with impact 1. For a required 4.5:1 the cutoff is 2.925, so 2.5:1 is a
        /// Warning and 3.5:1 is Info.
        /// </summary>
        private ModelHealthIssue CreateContrastIssue(
            IConcreteDiagramElement element,
            string textStyleName,
            Color textColor,
            Color backgroundColor,
            double contrast,
            double requiredContrast)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Low '" + textStyleName + "' text contrast",
                Description =
                    "Element '" + GetElementName(element) + "' in diagram '" +
                    GetDiagramName(element.ParentDiagram) + "' has low contrast for '" + textStyleName + "' text. " +
                    "Text color " + FormatColor(textColor) + " on background " + FormatColor(backgroundColor) +
                    " has contrast ratio " + contrast.ToString("0.00") + ":1. " +
                    "Recommended minimum is " + requiredContrast.ToString("0.0") + ":1.",
                Recommendation =
                    "Use a darker text color on light backgrounds, lighter text on dark backgrounds, or adjust the element background color.",
                Severity = contrast < requiredContrast * 0.65 ? ModelHealthSeverity.Warning : ModelHealthSeverity.Info,
                Category = Category,
                Target = element,
                DiagramContext = element.ParentDiagram,
                ScoreImpact = contrast < requiredContrast * 0.65 ? 3 : 1
            };
        }

        /// <summary>
        /// Summary issue for a capped diagram, targeting the diagram itself with Warning severity
        /// and score impact 5.
        /// </summary>
        private ModelHealthIssue CreateLimitIssue(Diagram diagram)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Too many low contrast text issues",
                Description =
                    "Diagram '" + GetDiagramName(diagram) + "' contains more than " +
                    Settings.MaxLowContrastIssuesPerDiagram + " low contrast text issues. " +
                    "Only the first issues were reported to avoid flooding the Model Health list.",
                Recommendation =
                    "Review the diagram style palette, especially text colors and background colors.",
                Severity = ModelHealthSeverity.Warning,
                Category = Category,
                Target = diagram,
                DiagramContext = diagram,
                ScoreImpact = 5
            };
        }
    }
}
