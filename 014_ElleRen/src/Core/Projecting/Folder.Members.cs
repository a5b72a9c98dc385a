using System;
using System.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What the project tree, the folder overview and the smart designer read and do on a folder
    /// beside its items.
    /// </summary>
    public partial class Folder
    {
        public event DiagramEventHandler DiagramAdded;

        public event DiagramEventHandler DiagramRemoved;

        public event EventHandler Renamed;

        /// <summary>Who made the folder and when, as a diagram has it.</summary>
        public MetaData Meta { get; set; } = new MetaData();

        /// <summary>Position of the folder among its siblings in the project tree.</summary>
        public int ProjectTreeOrderIndex { get; set; }

        /// <summary>A folder that may not be changed.</summary>
        public bool Locked { get; set; }

        public bool IsLocked()
        {
            return Locked;
        }

        /// <summary>True while the folder stands in the project (it may have been deleted since it was chosen).</summary>
        public bool ExistsInProject(Project project)
        {
            return project != null && project.Folders.Any(x => x == this || x.GetAllNestedFolders().Contains(this));
        }

        /// <summary>Drops the resource items of the folder and of its nested folders.</summary>
        public void ClearResourceItems()
        {
            foreach (Folder folder in new[] { this }.Concat(GetAllNestedFolders()))
                folder.ResourceItems.Clear();
        }

        /// <summary>Removes the diagrams of the folder and of its nested folders.</summary>
        public void DeleteAllDiagrams()
        {
            foreach (Folder folder in new[] { this }.Concat(GetAllNestedFolders()).ToList())
                foreach (Diagram diagram in folder.Diagrams.ToList())
                    folder.RemoveNestedDiagram(diagram);
        }
    }
}
