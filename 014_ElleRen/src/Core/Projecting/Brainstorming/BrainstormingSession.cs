using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting.Brainstorming
{
    /// <summary>
    /// A brainstorming session kept in a folder of the project: the text that was brainstormed and
    /// the items identified in it (elements, stereotypes, documentation, glossary terms, chains).
    /// </summary>
    public class BrainstormingSession : IIdentifiableProjectItem, IChangeTrackable
    {
        private string name = "";
        private FormattedText text = new FormattedText();

        public BrainstormingSession(Project project)
        {
            Project = project;
            Uid = Guid.NewGuid().ToString();
            CreationDate = DateTime.Now;
        }

        public string Uid { get; set; }
        public DateTime CreationDate { get; private set; }
        public string TypeName { get { return "brainstorming-session"; } }
        public Project Project { get; set; }
        public Folder ParentFolder { get; set; }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; MarkAsChanged(); } }
        }

        public FormattedText Text
        {
            get { return text; }
            set { text = value; MarkAsChanged(); }
        }

        /// <summary>The identified items; nested items stand under their parent item as well.</summary>
        public List<IdentifiedItem> Items { get; } = new List<IdentifiedItem>();

        public ChangeTrackingState ChangeTrackingState { get; set; }
        public IChangeTrackingPrincipal PreviousState { get; set; }

        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ChangeTrackingState.Unchanged && Project != null && Project.TrackedChanges)
                ChangeTrackingState = ChangeTrackingState.Changed;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            return item is BrainstormingSession other && other.Uid == Uid && other != this;
        }

        public void InvalidateLayoutOfAllInstances() { }
        public void RegisterReferences() { }
        public void UnregisterReferences() { }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
