/*
 * Checks each diagram element that is a ConcreteRelation and reports how it is disconnected:
 * missing both ends, only its source, or only its target. Relations with both ends set, and
 * elements that are not relations, give nothing. A null project gives an empty list.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class IncompleteRelationshipHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.INCOMPLETE_RELATIONSHIP";

        public string Name => "Incomplete relationships";

        public ModelHealthCategory Category => ModelHealthCategory.Relationship;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            var result = new List<ModelHealthIssue>();

            if (project == null)
                return result;

            var diagramElements = project.GetAllDiagramElements();

            foreach (var diagramElement in diagramElements)
            {
                if (diagramElement is ConcreteRelation relation)
                {
                    var hasMissingFrom = relation.FromItem == null;
                    var hasMissingTo = relation.ToItem == null;

                    // Both ends missing is tested first, so such a relation gets one Error issue
                    // worth 8 points rather than two single-end warnings.
                    if (hasMissingFrom && hasMissingTo)
                    {
                        result.Add(CreateIssue(
                            relation,
                            "Relationship has no source or target",
                            "The relationship is not connected to any source or target element.",
                            "Reconnect the relationship to valid source and target elements, or remove it if it is obsolete.",
                            ModelHealthSeverity.Error,
                            relation.ParentDiagram,
                            8));
                    }
                    else if (hasMissingFrom)
                    {
                        // This branch is reached only when the source is missing and the target is
                        // present; it gives a Warning worth 5 points.
                        result.Add(CreateIssue(
                            relation,
                            "Relationship has no source element",
                            "The relationship is missing its source element.",
                            "Reconnect the start of the relationship to a valid diagram element.",
                            ModelHealthSeverity.Warning,
                            relation.ParentDiagram,
                            5));
                    }
                    else if (hasMissingTo)
                    {
                        // This branch is reached only when the target is missing and the source is
                        // present; it mirrors the source case with the same severity and score.
                        result.Add(CreateIssue(
                            relation,
                            "Relationship has no target element",
                            "The relationship is missing its target element.",
                            "Reconnect the end of the relationship to a valid diagram element.",
                            ModelHealthSeverity.Warning,
                            relation.ParentDiagram,
                            5));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the other rules' helpers, this one takes the severity as an argument, so one
        /// helper serves both the Error and the Warning cases.
        /// </summary>
        private ModelHealthIssue CreateIssue(
            object target,
            string title,
            string description,
            string recommendation,
            ModelHealthSeverity severity,
            Diagram diagramContext = null,
            int scoreImpact = 3)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = title,
                Description = description,
                Recommendation = recommendation,
                Severity = severity,
                Category = Category,
                Target = target,
                DiagramContext = diagramContext,
                ScoreImpact = scoreImpact
            };
        }
    }
}
