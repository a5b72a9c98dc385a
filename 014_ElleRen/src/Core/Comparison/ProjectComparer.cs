using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// Compares two projects: their models (matched by Uid for Exact, by name otherwise), each
    /// model's diagrams and each diagram's elements.
    /// </summary>
    public class ProjectComparer
    {
        public ComparisonMethod Method { get; set; }

        public Project LeftProject { get; set; }

        public Project RightProject { get; set; }

        public ComparisonResult Compare()
        {
            ComparisonResult models = CompareModels(Method, GetModels(LeftProject), GetModels(RightProject));
            ComparisonResult result = new ComparisonResult { OverallResult = models.OverallResult };
            result.Details.Add(new ComparedItem(ComparedItemType.Project, models.OverallResult, LeftProject?.Name, LeftProject, models.Details));
            return result;
        }

        private Dictionary<string, Model> GetModels(Project project)
        {
            Dictionary<string, Model> models = new Dictionary<string, Model>();
            foreach (Model model in project?.Folders ?? new List<Model>())
            {
                string key = Method == ComparisonMethod.Exact ? model.Uid : model.Name;
                if (key != null && !models.ContainsKey(key))
                    models.Add(key, model);
            }
            return models;
        }

        /// <summary>
        /// Compares the models of the same key; a model that one side lacks is only on the other.
        /// </summary>
        public static ComparisonResult CompareModels(ComparisonMethod method, Dictionary<string, Model> leftModels, Dictionary<string, Model> rightModels)
        {
            return ComparisonResult.CompareByKey(leftModels, rightModels, ComparedItemType.Folder, x => x.Name,
                (left, right) => new ModelComparer(left, right, method).Compare());
        }
    }
}
