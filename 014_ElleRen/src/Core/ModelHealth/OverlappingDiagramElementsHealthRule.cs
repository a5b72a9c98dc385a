/*
 * Reports pairs of diagram elements whose rectangular Bounds overlap beyond configurable
 * thresholds. Evaluate gathers all project elements, drops nulls, elements without a parent
 * diagram and, optionally, relations, then groups the rest by diagram. EvaluateDiagram compares
 * each pair in a group once, and IsSignificantOverlap applies the size, containment and area-ratio
 * tests. CreateIssue turns each hit into an issue whose severity and score rise with the overlap
 * ratio. Reporting for a diagram stops at MaxIssuesPerDiagram pairs, and one summary issue is
 * added in their place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects diagram elements whose visible bounds significantly overlap each other.
/// Small intersections, relation overlaps and likely intentional containment can be ignored.
/// </summary>
public class OverlappingDiagramElementsHealthRule : DiagramLayoutHealthRuleBase
{
    /// <summary>
    /// Minimal overlap width in diagram units. Smaller overlaps are ignored.
    /// </summary>
    public float MinimumOverlapWidth { get; set; } = 3.0f;

    /// <summary>
    /// Minimal overlap height in diagram units. Smaller overlaps are ignored.
    /// </summary>
    public float MinimumOverlapHeight { get; set; } = 3.0f;

    /// <summary>
    /// Minimal overlap area relative to the smaller element area.
    /// </summary>
    public float MinimumOverlapAreaRatio { get; set; } = 0.05f;

    /// <summary>
    /// Maximum number of issues reported for one diagram.
    /// </summary>
    public int MaxIssuesPerDiagram { get; set; } = 50;

    /// <summary>
    /// If true, relationships are not checked. This avoids false positives caused by relation curves/decorators.
    /// </summary>
    public bool IgnoreRelationships { get; set; } = true;

    /// <summary>
    /// If true, elements where one element is largely inside another element are ignored.
    /// </summary>
    public bool IgnoreContainedElements { get; set; } = true;

    /// <summary>
    /// Takes no settings; the base constructor receives null.
    /// </summary>
    public OverlappingDiagramElementsHealthRule()
        : base(null)
    {
    }

    public override string Id
    {
        get { return "SIM.DIAGRAM.OVERLAPPING_ELEMENTS"; }
    }

    public override string Name
    {
        get { return "Overlapping diagram elements"; }
    }

    public override IEnumerable<ModelHealthIssue> Evaluate(Core.Projecting.Project project, ModelHealthEvaluationContext context)
    {
        if (project == null)
        {
            return Array.Empty<ModelHealthIssue>();
        }

        List<ModelHealthIssue> result = new List<ModelHealthIssue>();

        // Builds its own grouping from GetAllDiagramElements rather than calling
        // GetDiagramElementGroups. IsCheckableElement runs before grouping, so excluded relations
        // never take part in any pair.
        IEnumerable<IGrouping<Diagram, IConcreteDiagramElement>> groups = project
            .GetAllDiagramElements()
            .Where(x => x != null && x.ParentDiagram != null)
            .Where(IsCheckableElement)
            .GroupBy(x => x.ParentDiagram);

        foreach (IGrouping<Diagram, IConcreteDiagramElement> group in groups)
        {
            EvaluateDiagram(group.Key, group.ToList(), result);
        }

        return result;
    }

    private void EvaluateDiagram(Diagram diagram, List<IConcreteDiagramElement> elements, List<ModelHealthIssue> result)
    {
        // At least two checkable elements are needed to form a pair.
        if (diagram == null || elements.Count < 2)
        {
            return;
        }

        int issueCount = 0;

        // j starts after i, so each unordered pair is tested once and no element is compared with
        // itself. n elements give n(n-1)/2 tests, for example 45 for 10 elements.
        for (int i = 0; i < elements.Count - 1; i++)
        {
            IConcreteDiagramElement first = elements[i];

            if (!HasValidBounds(first))
            {
                continue;
            }

            for (int j = i + 1; j < elements.Count; j++)
            {
                IConcreteDiagramElement second = elements[j];

                if (!HasValidBounds(second))
                {
                    continue;
                }

                if (!IsSignificantOverlap(first.Bounds, second.Bounds, out RectangleF intersection, out float overlapRatio))
                {
                    continue;
                }

                result.Add(CreateIssue(first, second, diagram, intersection, overlapRatio));
                issueCount++;

                // Once the count reaches the cap, the summary issue is appended and the diagram is
                // left. One diagram therefore contributes at most MaxIssuesPerDiagram + 1 issues,
                // and a cap of 0 or less still lets the first pair through before stopping.
                if (issueCount >= MaxIssuesPerDiagram)
                {
                    result.Add(CreateLimitIssue(diagram, MaxIssuesPerDiagram));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Used as a filter in Evaluate; only relations can be excluded here, and only while
    /// IgnoreRelationships is true.
    /// </summary>
    private bool IsCheckableElement(IConcreteDiagramElement element)
    {
        if (element == null)
        {
            return false;
        }

        if (IgnoreRelationships && element is ConcreteRelation)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The checks run in this order: empty intersection, minimum width and height, containment,
    /// then area ratio. overlapRatio stays 0 whenever an earlier check rejects the pair.
    /// </summary>
    private bool IsSignificantOverlap(RectangleF first, RectangleF second, out RectangleF intersection, out float overlapRatio)
    {
        intersection = RectangleF.Intersect(first, second);
        overlapRatio = 0f;

        // Rectangles that do not meet, or that only share an edge, give an intersection with zero
        // width or height, which IsEmpty reports as empty.
        if (intersection.IsEmpty)
        {
            return false;
        }

        // Both dimensions must reach their minimum, so under the default 3×3 a 2×100 sliver is
        // dropped.
        if (intersection.Width < MinimumOverlapWidth || intersection.Height < MinimumOverlapHeight)
        {
            return false;
        }

        if (IgnoreContainedElements && IsLikelyIntentionalContainment(first, second))
        {
            return false;
        }

        float intersectionArea = intersection.Width * intersection.Height;
        float firstArea = first.Width * first.Height;
        float secondArea = second.Width * second.Height;
        // The ratio is taken against the smaller element, so it can never exceed 1. Example:
        // 100×50 and 40×40 bounds overlapping by 10×20 give 200 / 1600 = 0.125, which is above the
        // default 0.05.
        float smallerArea = Math.Min(firstArea, secondArea);

        // Guards the division below against an element with zero area.
        if (smallerArea <= 0f)
        {
            return false;
        }

        overlapRatio = intersectionArea / smallerArea;
        return overlapRatio >= MinimumOverlapAreaRatio;
    }

    /// <summary>
    /// A pair counts as containment only when one rectangle lies fully inside the other and the
    /// larger area is at least twice the smaller. Example: a 50×40 element (area 2000) inside a
    /// 200×100 frame (area 20000) is ignored. Two identical rectangles contain each other but fail
    /// the factor of two, so they are reported with ratio 1.
    /// </summary>
    private bool IsLikelyIntentionalContainment(RectangleF first, RectangleF second)
    {
        bool firstContainsSecond = Contains(first, second);
        bool secondContainsFirst = Contains(second, first);

        if (!firstContainsSecond && !secondContainsFirst)
        {
            return false;
        }

        float firstArea = first.Width * first.Height;
        float secondArea = second.Width * second.Height;

        if (firstArea <= 0f || secondArea <= 0f)
        {
            return false;
        }

        // Example: a small element inside a large parent/frame/container is ignored.
        float larger = Math.Max(firstArea, secondArea);
        float smaller = Math.Min(firstArea, secondArea);

        return larger >= smaller * 2f;
    }

    /// <summary>
    /// The comparisons are inclusive, so an inner rectangle that touches the outer edges still
    /// counts as inside.
    /// </summary>
    private bool Contains(RectangleF outer, RectangleF inner)
    {
        return outer.Left <= inner.Left
            && outer.Top <= inner.Top
            && outer.Right >= inner.Right
            && outer.Bottom >= inner.Bottom;
    }

    /// <summary>
    /// Target is the first element of the pair, which is the one earlier in the diagram's element
    /// list.
    /// </summary>
    private ModelHealthIssue CreateIssue(
        IConcreteDiagramElement first,
        IConcreteDiagramElement second,
        Diagram diagram,
        RectangleF intersection,
        float overlapRatio)
    {
        string firstName = GetElementName(first);
        string secondName = GetElementName(second);

        // Math.Round rounds halves to even, so a ratio of 0.125 (12.5) appears as 12%.
        ModelHealthIssue issue = new ModelHealthIssue
        {
            RuleId = Id,
            Title = "Overlapping diagram elements",
            Description =
                $"Elements '{firstName}' and '{secondName}' overlap in diagram '{diagram?.Name}'. " +
                $"Overlap area: {Math.Round(intersection.Width)}×{Math.Round(intersection.Height)}, " +
                $"approximately {Math.Round(overlapRatio * 100f)}% of the smaller element.",
            Recommendation = "Move, resize, align or distribute the elements to improve diagram readability.",
            Severity = GetSeverity(overlapRatio),
            Category = Category,
            Target = first,
            DiagramContext = diagram,
            ScoreImpact = GetScoreImpact(overlapRatio)
        };

        return issue;
    }

    /// <summary>
    /// Always a Warning with score 5, however strong the reported overlaps were.
    /// </summary>
    private ModelHealthIssue CreateLimitIssue(Diagram diagram, int maxIssues)
    {
        ModelHealthIssue issue = new ModelHealthIssue
        {
            RuleId = Id,
            Title = "Too many overlapping elements",
            Description =
                $"Diagram '{diagram?.Name}' contains more than {maxIssues} overlapping element pairs. " +
                "Only the first issues were reported to avoid flooding the Model Health list.",
            Recommendation = "Run layout, distribute elements, or split the diagram into smaller diagrams.",
            Severity = ModelHealthSeverity.Warning,
            Category = Category,
            Target = diagram,
            DiagramContext = diagram,
            ScoreImpact = 5
        };

        return issue;
    }

    /// <summary>
    /// A ratio of 0.35 or more is a Warning, so the 0.125 example stays Info.
    /// </summary>
    private ModelHealthSeverity GetSeverity(float overlapRatio)
    {
        if (overlapRatio >= 0.35f)
        {
            return ModelHealthSeverity.Warning;
        }

        return ModelHealthSeverity.Info;
    }

    /// <summary>
    /// Example: a ratio of 0.3 scores 2, 0.6 scores 4, and the 0.125 example scores 1.
    /// </summary>
    private int GetScoreImpact(float overlapRatio)
    {
        if (overlapRatio >= 0.5f)
        {
            return 4;
        }

        if (overlapRatio >= 0.2f)
        {
            return 2;
        }

        return 1;
    }
}
