/*
 * Finds model elements that share a name with a sibling under the same owner and builds one
 * warning for each element involved. Names are compared after trimming and ignoring case, and
 * blank names are skipped. Each issue is tied to the diagram that the project reports for the
 * element, if there is one. The list is built eagerly, and a null project gives an empty list.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class DuplicateModelElementNameHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.DUPLICATE_MODEL_ELEMENT_NAME";

        public string Name => "Duplicate model element names";

        public ModelHealthCategory Category => ModelHealthCategory.Naming;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            var result = new List<ModelHealthIssue>();

            if (project == null)
                return result;

            // The anonymous key compares Owner and the normalized name member by member, so equal
            // names under different owners fall into separate groups and are not reported.
            var duplicateGroups = project
                .GetAllModelElementsInProject()
                .Where(x => x != null && !string.IsNullOrWhiteSpace(x.Name))
                .GroupBy(x => new
                {
                    Owner = x.Owner,
                    Name = NormalizeName(x.Name)
                })
                .Where(x => x.Count() > 1);

            foreach (var group in duplicateGroups)
            {
                // Every element in a group is reported, not only the extra ones, so three elements
                // named "Order" under one owner give three issues.
                foreach (var modelElement in group)
                {
                    var diagram = GetDiagramContext(project, modelElement);

                    result.Add(
                        CreateIssue(
                            modelElement,
                            "Duplicate model element name",
                            "Multiple model elements under the same owner use the name '" + modelElement.Name + "'.",
                            "Rename the model element so that names are unique within the same owner.",
                            diagram,
                            2));
                }
            }

            return result;
        }

        /// <summary>
        /// Null becomes an empty string before trimming, although the filter above already keeps
        /// null and blank names from reaching this method.
        /// </summary>
        private string NormalizeName(string name)
        {
            return (name ?? "").Trim().ToLowerInvariant();
        }

        private Diagram GetDiagramContext(
            Project project,
            IModelElement modelElement)
        {
            if (project == null || modelElement == null)
                return null;

            // Whatever the project returns, null included, becomes the issue's DiagramContext.
            return project.GetDiagramOfItem(modelElement);
        }

        private ModelHealthIssue CreateIssue(
            object target,
            string title,
            string description,
            string recommendation,
            Diagram diagramContext = null,
            int scoreImpact = 2)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = title,
                Description = description,
                Recommendation = recommendation,
                Severity = ModelHealthSeverity.Warning,
                Category = Category,
                Target = target,
                DiagramContext = diagramContext,
                ScoreImpact = scoreImpact
            };
        }
    }
}
