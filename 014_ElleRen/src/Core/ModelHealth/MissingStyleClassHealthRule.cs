/*
 * Flags diagram element groups whose elements carry their own Style instead of a shared style
 * class. Evaluate walks the groups from GetDiagramElementGroups and skips mind maps. It keeps the
 * elements that have neither the default style nor a style class, and counts those with a Style
 * set. CreateIssue then builds one issue per qualifying group, choosing severity and score from
 * the ratio of those two counts. MinimumLocalOverrideCount and WarningLocalOverrideRatio are the
 * thresholds and can be set before Evaluate runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects diagrams where many elements use local style overrides instead of shared style classes.
/// This is a Model Health quality rule, not a static style validation.
/// </summary>
public class MissingStyleClassHealthRule : DiagramLayoutHealthRuleBase
{
    /// <summary>
    /// Minimum number of elements with local style overrides required before the issue is reported.
    /// </summary>
    public int MinimumLocalOverrideCount { get; set; } = 1;

    /// <summary>
    /// Warning severity is used when the ratio of locally overridden styled elements reaches this value.
    /// </summary>
    public double WarningLocalOverrideRatio { get; set; } = 0.4;

    public MissingStyleClassHealthRule(DiagramHealthLayoutSettings settings = null)
        : base(settings)
    {
    }

    /// <summary>
    /// Stable rule identifier; every issue built here copies it into RuleId.
    /// </summary>
    public override string Id
    {
        get { return "SIM.STYLE.MISSING_STYLE_CLASS"; }
    }

    public override string Name
    {
        get { return "Missing style class"; }
    }

    /// <summary>
    /// Issues built by CreateIssue copy this value into their own Category.
    /// </summary>
    public override ModelHealthCategory Category
    {
        get { return ModelHealthCategory.DiagramStyle; }
    }

    public override IEnumerable<ModelHealthIssue> Evaluate(Core.Projecting.Project project, ModelHealthEvaluationContext context)
    {
        if (project == null)
        {
            return Array.Empty<ModelHealthIssue>();
        }

        List<ModelHealthIssue> issues = new List<ModelHealthIssue>();

        foreach (IGrouping<Diagram, IConcreteDiagramElement> diagramGroup in GetDiagramElementGroups(project))
        {
            Diagram diagram = diagramGroup.Key;

            if (IsMindMap(diagram))
            {
                continue;
            }

            // This list is the denominator: elements with a style class or the default style are
            // left out, so the ratio is measured only among elements that have neither.
            List<IConcreteDiagramElement> styledElements = diagramGroup
                .Where(x => x != null)
                .Where(x => !x.HasDefaultStyle)
                .Where(x => x.StyleClass == null)
                .ToList();

            if (styledElements.Count == 0)
            {
                continue;
            }

            // StyleClass is already null for every element in styledElements, so this filter keeps
            // just those whose Style is set.
            List<IConcreteDiagramElement> localOverrideElements = styledElements
                .Where(HasLocalStyleOverride)
                .ToList();

            // With the default of 1, a diagram needs at least one override. A value of 0 lets a
            // diagram whose styled elements have no Style set through as an Info issue with ratio
            // 0.
            if (localOverrideElements.Count < MinimumLocalOverrideCount)
            {
                continue;
            }

            // Example: 4 overrides among 10 styled elements give 0.4, which meets the default
            // WarningLocalOverrideRatio, so the issue is a Warning with score 3. 3 of 10 give 0.3,
            // an Info with score 1.
            double ratio = (double)localOverrideElements.Count / styledElements.Count;
            issues.Add(CreateIssue(diagram, styledElements.Count, localOverrideElements, ratio));
        }

        return issues;
    }

    private bool HasLocalStyleOverride(IConcreteDiagramElement element)
    {
        if (element == null)
        {
            return false;
        }

        // No style and no style class means default style, which is not an issue.
        return element.Style != null && element.StyleClass == null;
    }

    private ModelHealthIssue CreateIssue(
        Diagram diagram,
        int styledElementCount,
        List<IConcreteDiagramElement> localOverrideElements,
        double ratio)
    {
        // At most five element names are listed; with seven overrides the text shows five names
        // followed by ", ...".
        string examples = string.Join(", ", localOverrideElements.Take(5).Select(GetElementName));
        if (localOverrideElements.Count > 5)
        {
            examples += ", ...";
        }

        ModelHealthIssue issue = new ModelHealthIssue
        {
            RuleId = Id,
            Title = "Diagram contains local style overrides",
            Description =
                $"Diagram '{GetDiagramName(diagram)}' contains {localOverrideElements.Count} element(s) with local style overrides " +
                $"out of {styledElementCount} styled element(s). Examples: {examples}.",
            Recommendation = "Assign style classes to these elements or move repeated local style definitions into the diagram style set.",
            Severity = ratio >= WarningLocalOverrideRatio ? ModelHealthSeverity.Warning : ModelHealthSeverity.Info,
            Category = Category,
            Target = diagram,
            DiagramContext = diagram,
            ScoreImpact = ratio >= WarningLocalOverrideRatio ? 3 : 1
        };

        return issue;
    }
}
