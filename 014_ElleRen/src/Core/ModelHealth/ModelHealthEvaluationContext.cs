using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// What one evaluation looks at: the whole project, or only Diagram when it is set.
    /// </summary>
    public class ModelHealthEvaluationContext
    {
        public Diagram Diagram { get; set; }

        /// <summary>
        /// Diagram alone when it is set; otherwise every diagram of the project's folders.
        /// </summary>
        public IEnumerable<Diagram> GetAllDiagrams(Project project)
        {
            if (Diagram != null)
                return new[] { Diagram };
            if (project?.Folders == null)
                return Enumerable.Empty<Diagram>();
            return project.Folders.SelectMany(GetDiagrams).ToList();
        }

        private static IEnumerable<Diagram> GetDiagrams(Folder folder)
        {
            if (folder == null)
                return Enumerable.Empty<Diagram>();
            return (folder.Diagrams ?? Enumerable.Empty<Diagram>())
                .Concat((folder.NestedFolders ?? Enumerable.Empty<Folder>()).SelectMany(GetDiagrams));
        }
    }
}
