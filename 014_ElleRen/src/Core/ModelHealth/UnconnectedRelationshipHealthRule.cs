/*
 * Reports relationship elements whose source or target end is unset. For each diagram group, it
 * checks every ConcreteRelation for a null FromItem or ToItem and raises one Warning for each
 * broken relationship. The three text helpers choose from the same two flags, in the same branch
 * order, so the title, description and recommendation always describe the same case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class UnconnectedRelationshipHealthRule : DiagramSpecificHealthRuleBase
    {
        public UnconnectedRelationshipHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.DIAGRAM.UNCONNECTED_RELATIONSHIP";
        public override string Name => "Unconnected relationship";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            // The evaluation context is passed to the group lookup here, together with the
            // project.
            foreach (var group in GetDiagramElementGroups(project, context))
            {
                var relationships = group.OfType<ConcreteRelation>().ToList();

                foreach (var relationship in relationships)
                {
                    var missingSource = relationship.FromItem == null;
                    var missingTarget = relationship.ToItem == null;

                    // A relationship with both ends set is treated as healthy and skipped.
                    if (!missingSource && !missingTarget)
                    {
                        continue;
                    }

                    // Score impact is 4 when both ends are missing and 3 when only one is.
                    result.Add(CreateIssue(Id,
                        GetTitle(missingSource, missingTarget),
                        GetDescription(relationship, missingSource, missingTarget),
                        GetRecommendation(missingSource, missingTarget),
                        relationship,
                        relationship.ParentDiagram,
                        ModelHealthSeverity.Warning,
                        missingSource && missingTarget ? 4 : 3));
                }
            }

            return result;
        }

        /// <summary>
        /// The both-missing case is checked first, so each one-sided branch sees exactly one flag
        /// set. With both flags false, which Evaluate never passes, the target message would be
        /// returned.
        /// </summary>
        private string GetTitle(bool missingSource, bool missingTarget)
        {
            if (missingSource && missingTarget)
            {
                return "Relationship is not connected";
            }

            if (missingSource)
            {
                return "Relationship has no source";
            }

            return "Relationship has no target";
        }

        /// <summary>
        /// The text names both the relationship and its diagram, so it stays meaningful when read
        /// away from the diagram.
        /// </summary>
        private string GetDescription(ConcreteRelation relationship, bool missingSource, bool missingTarget)
        {
            var relationshipName = GetElementName(relationship);
            var diagramName = GetDiagramName(relationship.ParentDiagram);

            if (missingSource && missingTarget)
            {
                return $"Relationship '{relationshipName}' in diagram '{diagramName}' is not connected to any source or target element.";
            }

            if (missingSource)
            {
                return $"Relationship '{relationshipName}' in diagram '{diagramName}' is not connected to a source element.";
            }

            return $"Relationship '{relationshipName}' in diagram '{diagramName}' is not connected to a target element.";
        }

        /// <summary>
        /// The branches follow the same order as GetTitle.
        /// </summary>
        private string GetRecommendation(bool missingSource, bool missingTarget)
        {
            if (missingSource && missingTarget)
            {
                return "Connect the relationship to valid source and target elements, or remove it if it is obsolete.";
            }

            if (missingSource)
            {
                return "Connect the relationship to a valid source element, or remove it if it is obsolete.";
            }

            return "Connect the relationship to a valid target element, or remove it if it is obsolete.";
        }
    }
}
