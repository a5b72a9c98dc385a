/*
 * Walks the whole project twice and returns warnings for dangling links. First each diagram
 * element is checked for a model element that the project no longer resolves by Uid; then the
 * reference-typed tagged values of every ModelElement are tested with IsBroken. The evaluation
 * context is never read, so a run scoped to one diagram still reports the whole project.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Finds references that lead nowhere: diagram elements whose model element the project does
    /// not hold, and reference tagged values whose element is gone.
    /// </summary>
    public class BrokenReferenceHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.BROKEN_REFERENCE";

        public string Name => "Broken references";

        public ModelHealthCategory Category => ModelHealthCategory.Consistency;

        public IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            var result = new List<ModelHealthIssue>();
            // A null project yields an empty list rather than an exception.
            if (project == null)
                return result;

            foreach (IConcreteDiagramElement element in project.GetAllDiagramElements())
            {
                IModelElement model = element.ModelElement;
                // Diagram elements without a model element are skipped; only a lookup by Uid that
                // comes back null counts as missing.
                if (model != null && project.GetModelElementById(model.Uid, false) == null)
                {
                    // The issue is tied to the element's own diagram; a null ParentDiagram leaves
                    // the diagram name empty in the text.
                    result.Add(CreateIssue(element, "Diagram element refers to a missing model element",
                        $"The element '{model.Name}' shown in diagram '{element.ParentDiagram?.Name}' is not part of the project's model.",
                        "Remove the element from the diagram or add its model element to the project again.",
                        element.ParentDiagram));
                }
            }

            foreach (IModelElement model in project.GetAllModelElementsInProject().OfType<ModelElement>())
            {
                foreach (TaggedValue value in ((ModelElement)model).TaggedValues.Where(x => x.Type == TaggedValueType.Reference && IsBroken(project, x)))
                {
                    // These issues target the model element and carry no diagram, so they belong
                    // to the model alone.
                    result.Add(CreateIssue(model, "Tagged value refers to a missing element",
                        $"The tagged value '{value.Name}' of '{model.Name}' refers to an element that the project does not hold.",
                        "Point the tagged value at an existing element or remove it.",
                        null));
                }
            }
            return result;
        }

        /// <summary>
        /// A reference that stayed an id when the project bound it, or whose element the project
        /// no longer holds.
        /// </summary>
        private static bool IsBroken(Project project, TaggedValue value)
        {
            // A value still held as a string is broken when it is non-empty; an empty string
            // counts as no reference at all.
            if (value.Value is string id)
                return id.Length > 0;
            // Otherwise the value is broken only when Reference is set and its Uid no longer
            // resolves; a null Reference is not broken.
            return value.Reference != null && project.GetModelElementById(value.Reference.Uid, false) == null;
        }

        private ModelHealthIssue CreateIssue(object target, string title, string description, string recommendation, Diagram diagramContext)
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
                ScoreImpact = 5
            };
        }
    }
}
