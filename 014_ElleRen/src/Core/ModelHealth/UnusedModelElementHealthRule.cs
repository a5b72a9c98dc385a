/*
 * Reports every model element in the project that no diagram element references, as an
 * informational issue worth 1 point. A null project gives an empty array.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class UnusedModelElementHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.UNUSED_MODEL_ELEMENT";

        public string Name => "Unused model elements";

        public ModelHealthCategory Category => ModelHealthCategory.Completeness;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            // The referenced model elements are gathered once into a set, so the check for each
            // element is a single lookup with the default equality comparer. Null diagram elements
            // and those without a model element are skipped.
            var usedModelElements = project
                .GetAllDiagramElements()
                .Where(x => x?.ModelElement != null)
                .Select(x => x.ModelElement)
                .ToHashSet();

            // ToList builds the issues right away, so later changes to the project do not alter a
            // list that has already been returned.
            return project
                .GetAllModelElementsInProject()
                .Where(x => x != null)
                .Where(x => !usedModelElements.Contains(x))
                .Select(x => CreateIssue(x))
                .ToList();
        }

        private ModelHealthIssue CreateIssue(IModelElement modelElement)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Unused model element",
                Description =
                    "The model element '" + modelElement.Name + "' exists in the project repository, but it is not used in any diagram.",
                Recommendation =
                    "Add the model element to a diagram, or remove it from the project if it is obsolete.",
                Severity = ModelHealthSeverity.Info,
                Category = Category,
                Target = modelElement,
                DiagramContext = null,
                ScoreImpact = 1
            };
        }
    }
}
