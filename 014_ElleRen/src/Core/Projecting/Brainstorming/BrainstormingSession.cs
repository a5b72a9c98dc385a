using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ChangeTracking;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting.Brainstorming
{
    /// <summary>
    /// A brainstorming session kept in a folder of the project: the text that was brainstormed and
    /// the items identified in it (elements, stereotypes, documentation, glossary terms, chains).
    /// </summary>
    public class BrainstormingSession : IIdentifiableProjectItem, IChangeTrackable, IOrderableItem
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

        public int ProjectTreeOrderIndex { get; set; }

        public IList<IOrderableItem> GetSiblings()
        {
            return ParentFolder != null ? ParentFolder.OwnedProjectItems : new List<IOrderableItem> { this };
        }

        /// <summary>A session owns no project tree items.</summary>
        public IList<IOrderableItem> GetChildren(System.Type type) => new List<IOrderableItem>();
        public IOrderableItem GetParent() => ParentFolder;
        public bool CanBeSubItem(IOrderableItem item) => false;
        public void AddSubItem(IOrderableItem item) { }
        public void RemoveOwnedItem(IOrderableItem item) { }
        public List<IOrderableItem> GetEntangledItems() => new List<IOrderableItem>();

        /// <summary>Writes the session's name and text in its folder's "brainstorming-session".</summary>
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement(TypeName);
            writer.WriteAttributeString("id", Uid);
            writer.WriteAttributeString("name", Name ?? "");
            writer.WriteAttributeString("created", XmlConvert.ToString(CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
            text?.SaveToXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>Reads a session that Save wrote.</summary>
        public static BrainstormingSession Load(XElement element, Project project)
        {
            var session = new BrainstormingSession(project) { name = (string)element.Attribute("name") ?? "" };
            session.Uid = (string)element.Attribute("id") ?? session.Uid;
            if (element.Attribute("created") != null)
                session.CreationDate = XmlConvert.ToDateTime(element.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
            if (element.Element("text") != null)
                session.text = FormattedText.LoadFromXml(element.Element("text"), true);
            return session;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
