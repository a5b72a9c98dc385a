/*
 * Flags every node element of every diagram whose bounds are narrower than
 * Settings.MinimumElementWidth or shorter than Settings.MinimumElementHeight. Evaluate takes the
 * per-diagram element groups and node lists from the base class and tests both dimensions
 * independently. It adds one Info issue with score impact 1 per undersized node, whether one or
 * both dimensions fail.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class ElementTooSmallHealthRule : DiagramLayoutHealthRuleBase
    {
        public ElementTooSmallHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.DIAGRAM.ELEMENT_TOO_SMALL"; }
        }

        public override string Name
        {
            get { return "Element too small"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                foreach (var element in GetNodeElements(diagramGroup))
                {
                    // Both comparisons are strict, so a size exactly equal to the minimum passes;
                    // with a 40×30 minimum, a 50×20 element fails only on height and is still
                    // reported.
                    var tooNarrow = element.Bounds.Width < Settings.MinimumElementWidth;
                    var tooShort = element.Bounds.Height < Settings.MinimumElementHeight;

                    if (!tooNarrow && !tooShort)
                        continue;

                    // Sizes are printed with ToString("0"), so fractions are rounded: a width of
                    // 39.6 against a minimum of 40 is reported, yet the message shows it as 40.
                    issues.Add(new ModelHealthIssue
                    {
                        RuleId = Id,
                        Title = "Element is too small",
                        Description =
                            "Element '" + GetElementName(element) + "' in diagram '" + GetDiagramName(element.ParentDiagram) + "' " +
                            "is " + element.Bounds.Width.ToString("0") + "×" + element.Bounds.Height.ToString("0") + ", " +
                            "which is smaller than the recommended " +
                            Settings.MinimumElementWidth.ToString("0") + "×" + Settings.MinimumElementHeight.ToString("0") + ".",
                        Recommendation =
                            "Resize the element or use auto-size so that its text and icons remain readable.",
                        Severity = ModelHealthSeverity.Info,
                        Category = Category,
                        Target = element,
                        DiagramContext = element.ParentDiagram,
                        ScoreImpact = 1
                    });
                }
            }

            return issues;
        }
    }
}
