/*
 * Flags diagram nodes placed far away from the rest of their diagram. For every diagram with at
 * least three nodes, each node is tested against the bounding box of all the other nodes, enlarged
 * by Settings.OutsideAreaMultiplier. A node whose bounds neither touch nor lie inside that
 * enlarged box yields a warning with score impact 4. Diagram grouping, node selection and bounds
 * come from the base class. The list of other nodes and their bounds is rebuilt for each node, so
 * cost per diagram grows with the square of the node count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class ElementOutsideVisibleAreaHealthRule : DiagramLayoutHealthRuleBase
    {
        public ElementOutsideVisibleAreaHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id => "SIM.DIAGRAM.ELEMENT_OUTSIDE_VISIBLE_AREA";

        public override string Name => "Element outside visible area";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            List<ModelHealthIssue> issues = new List<ModelHealthIssue>();

            foreach (IGrouping<Diagram, IConcreteDiagramElement> diagramGroup in GetDiagramElementGroups(project, null))
            {
                Diagram diagram = diagramGroup.Key;
                List<IConcreteDiagramElement> elements = GetNodeElements(diagramGroup);

                // With only two nodes, each one's "others" box is just the other node, so both
                // would be flagged or neither would. Three nodes are needed for a single stray
                // node to stand out.
                if (elements.Count < 3)
                {
                    continue;
                }

                foreach (IConcreteDiagramElement element in elements)
                {
                    List<IConcreteDiagramElement> others = elements
                        .Where(x => !ReferenceEquals(x, element))
                        .ToList();

                    RectangleF othersBounds = GetBounds(others);

                    // An empty box gives nothing to measure against, so the element is skipped
                    // rather than flagged.
                    if (othersBounds.IsEmpty)
                    {
                        continue;
                    }

                    RectangleF visibleArea = Expand(othersBounds, Settings.OutsideAreaMultiplier);
                    RectangleF elementBounds = element.Bounds;

                    // Both tests are needed because IntersectsWith uses strict comparisons. A
                    // zero-width or zero-height element lying on the box's edge fails
                    // IntersectsWith but passes Contains.
                    bool intersects = visibleArea.IntersectsWith(elementBounds);
                    bool containsByRect = visibleArea.Contains(elementBounds);

                    if (!intersects && !containsByRect)
                    {
                        issues.Add(new ModelHealthIssue
                        {
                            RuleId = Id,
                            Title = "Element is outside the main diagram area",
                            Description =
                                $"Element '{GetElementName(element)}' in diagram '{GetDiagramName(diagram)}' is far away from the other elements.",
                            Recommendation =
                                "Move the element closer to the main diagram content, or remove it if it was accidentally placed outside the working area.",
                            Severity = ModelHealthSeverity.Warning,
                            Category = Category,
                            Target = element,
                            DiagramContext = diagram,
                            ScoreImpact = 4
                        });
                    }
                }
            }

            return issues;
        }

        /// <summary>
        /// Each side moves outward by the box size times (multiplier − 1). For example, others
        /// spanning x from 0 to 100 with multiplier 1.5 give a range of −50 to 150. A multiplier
        /// below 1 is raised to 1, so the box never shrinks below the others' bounds.
        /// </summary>
        private RectangleF Expand(RectangleF bounds, float multiplier)
        {
            if (multiplier < 1f)
            {
                multiplier = 1f;
            }

            float horizontalExpansion = bounds.Width * (multiplier - 1f);
            float verticalExpansion = bounds.Height * (multiplier - 1f);

            return RectangleF.FromLTRB(
                bounds.Left - horizontalExpansion,
                bounds.Top - verticalExpansion,
                bounds.Right + horizontalExpansion,
                bounds.Bottom + verticalExpansion);
        }
    }
}
