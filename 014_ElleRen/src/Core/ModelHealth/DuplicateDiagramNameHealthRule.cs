/*
 * Reports every diagram whose name, after trimming and ignoring case, matches another diagram's
 * name among those returned by context.GetAllDiagrams. Because it uses yield, nothing is read from
 * the project until the caller enumerates the result.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class DuplicateDiagramNameHealthRule : IModelHealthRule
    {
        public string Id => "SIM.DIAGRAM.DUPLICATE_NAME";

        public string Name => "Duplicate diagram names";

        public ModelHealthCategory Category => ModelHealthCategory.Naming;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            // Diagrams with null or blank names are dropped before grouping, so several unnamed
            // diagrams never count as duplicates. "Main " and "main" share the key "main".
            var duplicates = context.GetAllDiagrams(project)
                .Where(x => !string.IsNullOrWhiteSpace(x.Name))
                .GroupBy(x => x.Name.Trim().ToLowerInvariant())
                .Where(x => x.Count() > 1);

            foreach (var group in duplicates)
            {
                // Each member of a colliding group gets its own issue, so two diagrams named
                // "main" produce two warnings, each worth 2 points.
                foreach (var diagram in group)
                {
                    yield return new ModelHealthIssue
                    {
                        RuleId = Id,
                        Title = "Duplicate diagram name",
                        Description = "Multiple diagrams use the same name: " + diagram.Name,
                        Recommendation = "Use unique names to make navigation, documentation and generated outputs clearer.",
                        Severity = ModelHealthSeverity.Warning,
                        Category = Category,
                        Target = diagram,
                        DiagramContext = diagram,
                        ScoreImpact = 2
                    };
                }
            }
        }
    }
}
