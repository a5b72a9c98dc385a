using System.Collections.Generic;

namespace ElleRen.Core.Projecting.SourceCodeAnalysis
{
    /// <summary>
    /// A source code analysis of a project: the files, folders and projects that it analyzes.
    /// </summary>
    public class SourceCodeAnalysisSession
    {
        private readonly List<SourceCodeAnalysisItem> items = new List<SourceCodeAnalysisItem>();

        public Project Project { get; }

        public IReadOnlyList<SourceCodeAnalysisItem> Items => items;

        public SourceCodeAnalysisSession(Project project)
        {
            Project = project;
        }

        public void AddSourceCodeItem(SourceCodeAnalysisItem item)
        {
            items.Add(item);
        }

        public void RemoveSourceCodeItem(SourceCodeAnalysisItem item)
        {
            items.Remove(item);
        }
    }
}
