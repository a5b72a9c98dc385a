using System;
using GarreTix.Common.Cloning;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Cloning
{
    /// <summary>
    /// Copies project items (diagram elements with their model elements, fields, diagrams):
    /// the project is referred to, never copied, and, when asked, so are the folders and diagrams
    /// that hold the copied items. One cloner keeps its mappings, so items copied by it one after
    /// another refer to each other's copies.
    /// </summary>
    public class ProjectCloner : Cloner
    {
        public ProjectCloner(bool allowCopyReferences, bool referToContainers, params object[] enforcedCloningElements)
            : base(new Type[] { typeof(Diagram), typeof(DiagramLayer) }, enforcedCloningElements ?? new object[0])
        {
            AllowCopyReferences = allowCopyReferences;
            DoNotCloneTypes.Add(typeof(Project));
            if (referToContainers)
            {
                DoNotCloneTypes.Add(typeof(Folder));
                DoNotCloneTypes.Add(typeof(Diagram));
            }
        }
    }
}
