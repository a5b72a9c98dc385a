/*
 * Collects a warning for the project, each folder, each diagram inside a folder, and each diagram
 * element implementing IIdentifiableProjectItem whose name is null or blank. The project is
 * checked first, then the folder tree depth-first, then the diagram elements. Every issue shares
 * one description and recommendation and is worth 3 points. Only the title and the target change
 * from issue to issue.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class MissingNameHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.MISSING_NAME";

        public string Name => "Missing names";

        public ModelHealthCategory Category => ModelHealthCategory.Naming;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            var result = new List<ModelHealthIssue>();

            if (string.IsNullOrWhiteSpace(project.Name))
                result.Add(CreateIssue(project, "Project has no name"));

            foreach (var folder in project.Folders)
                EvaluateFolder(folder, result);

            // Diagram elements that do not implement IIdentifiableProjectItem have no name to
            // check and are skipped.
            foreach (var diagramElement in project.GetAllDiagramElements())
            {
                var identifiableProjectItem = diagramElement as IIdentifiableProjectItem;

                if (identifiableProjectItem != null && string.IsNullOrWhiteSpace(identifiableProjectItem.Name))
                    result.Add(CreateIssue(diagramElement, "Element has no name", diagramElement.ParentDiagram));
            }

            return result;
        }

        private void EvaluateFolder(Folder folder, List<ModelHealthIssue> result)
        {
            if (folder == null)
                return;

            if (string.IsNullOrWhiteSpace(folder.Name))
                result.Add(CreateIssue(folder, "Folder has no name"));

            // Only diagrams that sit directly in a folder are checked here, and each such issue
            // uses the diagram itself as its context.
            foreach (var diagram in folder.Diagrams ?? Enumerable.Empty<Diagram>())
            {
                if (string.IsNullOrWhiteSpace(diagram.Name))
                    result.Add(CreateIssue(diagram, "Diagram has no name", diagram));
            }

            foreach (var nestedFolder in folder.NestedFolders ?? Enumerable.Empty<Folder>())
                EvaluateFolder(nestedFolder, result);
        }

        /// <summary>
        /// With no diagram given, the context stays null, as it does for project and folder issues.
        /// </summary>
        private ModelHealthIssue CreateIssue(
            object target,
            string title,
            Diagram diagramContext = null)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = title,
                Description = "A model item should have a clear and meaningful name.",
                Recommendation = "Rename the item so it is understandable in diagrams, documentation and project navigation.",
                Severity = ModelHealthSeverity.Warning,
                Category = Category,
                Target = target,
                DiagramContext = diagramContext,
                ScoreImpact = 3
            };
        }
    }
}
