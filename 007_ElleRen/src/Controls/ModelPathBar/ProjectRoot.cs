using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.ModelPathBar
{
    /// <summary>
    /// The project itself as the first entry of the model path: the parent of the top-level
    /// folders, whose drop-down lists them.
    /// </summary>
    public class ProjectRoot : IIdentifiableProjectItem
    {
        public ProjectRoot(Project project)
        {
            Project = project;
        }

        public Project Project { get; set; }

        public string Name
        {
            get { return Project?.Name; }
            set { if (Project != null) Project.Name = value; }
        }

        public string Uid => Project?.Uid;

        public DateTime CreationDate => Project?.CreationDate ?? DateTime.MinValue;

        public string TypeName => "Project";

        public void InvalidateLayoutOfAllInstances()
        {
        }

        public void RegisterReferences()
        {
        }

        public void UnregisterReferences()
        {
        }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item) => false;
    }
}
