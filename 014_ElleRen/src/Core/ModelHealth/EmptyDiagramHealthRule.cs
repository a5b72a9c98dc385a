/*
 * Yields an informational issue worth 1 point for each diagram from context.GetAllDiagrams that
 * holds no elements. A null AllElements collection counts as empty, the same as an empty one.
 * Because the result is lazy, the diagrams are read only when the caller enumerates it.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class EmptyDiagramHealthRule : IModelHealthRule
    {
        public string Id => "SIM.DIAGRAM.EMPTY";

        public string Name => "Empty diagrams";

        public ModelHealthCategory Category => ModelHealthCategory.Diagram;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            foreach (var diagram in context.GetAllDiagrams(project))
            {
                if (diagram.AllElements == null || !diagram.AllElements.Any())
                {
                    yield return new ModelHealthIssue
                    {
                        RuleId = Id,
                        Title = "Empty diagram",
                        Description = "The diagram does not contain any elements.",
                        Recommendation = "Add elements or remove the diagram if it is not needed.",
                        Severity = ModelHealthSeverity.Info,
                        Category = Category,
                        Target = diagram,
                        DiagramContext = diagram,
                        ScoreImpact = 1
                    };
                }
            }
        }
    }
}
