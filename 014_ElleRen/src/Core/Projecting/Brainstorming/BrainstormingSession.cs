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

        /// <summary>Marks the session changed for the project's change tracking when it tracks changes.</summary>
        public void MarkAsChanged()
        {
            if (Project?.TrackedChanges == true && ChangeTrackingState == ChangeTrackingState.Unchanged)
                ChangeTrackingState = ChangeTrackingState.Changed;
        }

        public bool IsChangeOf(IChangeTrackable item) => item != this && (item as BrainstormingSession)?.Uid == Uid;

        // A session shows on no diagram and references no other project item.
        public void InvalidateLayoutOfAllInstances() { }
        public void RegisterReferences() { }
        public void UnregisterReferences() { }
        public bool IsIdentifyingReference(IIdentifiableProjectItem item) => false;

        public override string ToString()
        {
            return name;
        }
    }
}
