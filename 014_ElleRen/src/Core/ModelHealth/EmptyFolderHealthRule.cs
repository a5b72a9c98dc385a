/*
 * Walks the folder tree depth-first and collects an informational issue for each folder that holds
 * no diagrams, model elements, resource items or nested folders. A null project gives an empty
 * array, and a null Folders collection gives no issues.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class EmptyFolderHealthRule : IModelHealthRule
    {
        public string Id => "SIM.MODEL.EMPTY_FOLDER";

        public string Name => "Empty folders";

        public ModelHealthCategory Category => ModelHealthCategory.Completeness;

        public IEnumerable<ModelHealthIssue> Evaluate(
            Project project,
            ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var result = new List<ModelHealthIssue>();

            foreach (var folder in project.Folders ?? new List<Folder>())
            {
                EvaluateFolder(folder, result);
            }

            return result;
        }

        private void EvaluateFolder(
            Folder folder,
            List<ModelHealthIssue> result)
        {
            if (folder == null)
                return;

            // A parent is checked before its children, so its issue comes first in the list.
            if (IsEmpty(folder))
            {
                result.Add(CreateIssue(folder));
            }

            // Recursion continues even after a folder is reported; a null NestedFolders collection
            // ends this branch.
            foreach (var nestedFolder in folder.NestedFolders ?? Array.Empty<Folder>())
            {
                EvaluateFolder(nestedFolder, result);
            }
        }

        /// <summary>
        /// Each null collection counts as absent. A folder whose only content is an empty nested
        /// folder is therefore not empty itself, and only the innermost folder is reported.
        /// </summary>
        private bool IsEmpty(Folder folder)
        {
            var hasDiagrams = folder.Diagrams?.Any() == true;
            var hasNestedFolders = folder.NestedFolders?.Any() == true;
            var hasModelElements = folder.Elements?.Any() == true;
            var hasResources = folder.ResourceItems?.Any() == true;

            return !hasDiagrams && !hasNestedFolders && !hasModelElements && !hasResources;
        }

        /// <summary>
        /// Folders have no diagram context, so DiagramContext is left null.
        /// </summary>
        private ModelHealthIssue CreateIssue(Folder folder)
        {
            return new ModelHealthIssue
            {
                RuleId = Id,
                Title = "Empty folder",
                Description =
                    "The folder '" + folder.Name +
                    "' does not contain any diagrams, model elements, resources or nested folders.",
                Recommendation =
                    "Add relevant content to the folder, or remove it if it is not needed.",
                Severity = ModelHealthSeverity.Info,
                Category = Category,
                Target = folder,
                DiagramContext = null,
                ScoreImpact = 1
            };
        }
    }
}
