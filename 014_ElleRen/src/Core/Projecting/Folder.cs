using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.ChangeTracking;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Handler for folder events, receiving the sender and the folder arguments.
    /// </summary>
    public delegate void FolderEventHandler(object sender, FolderEventArgs e);

    public class FolderEventArgs : EventArgs
    {
        public Folder Folder { get; }

        public FolderEventArgs(Folder folder)
        {
            this.Folder = folder;
        }
    }

    /// <summary>
    /// A folder of the project tree: it holds diagrams, model elements and nested folders, and is
    /// the repository of the elements that stand in it.
    /// </summary>
    public partial class Folder : IElementRepository, IDiagramOwner, IDocumentable, IChangeTrackingPrincipal
    {
        private readonly List<Folder> nestedFolders = new List<Folder>();
        private readonly List<Diagram> diagrams = new List<Diagram>();
        private readonly List<IModelElement> elements = new List<IModelElement>();
        private readonly List<TaggedValue> taggedValues = new List<TaggedValue>();

        public Folder(Project project) : this(project, Guid.NewGuid().ToString())
        {
        }

        public Folder(Project project, string id)
        {
            this.Project = project;
            this.Uid = id;
            this.CreationDate = DateTime.Now;
            this.Name = project != null ? project.GetDefaultNameForFolder() : "Folder";
        }

        public string Uid { get; set; }
        private string name;
        [Comparison.Comparable]
        public string Name
        {
            get { return name; }
            set
            {
                if (name == value) return;
                name = value;
                Renamed?.Invoke(this, EventArgs.Empty);
            }
        }
        public string Namespace { get; set; }
        /// <summary>The documentation sections of the folder.</summary>
        public NotifyingList<ItemDocumentation> Documentations { get; set; } = new NotifyingList<ItemDocumentation>(null, "documentations");

        /// <summary>The text of the folder's main documentation section; null when it has none.</summary>
        public FormattedText Documentation
        {
            get { return Documentations?.FirstOrDefault(x => x.IsMain)?.Documentation; }
            set { ItemDocumentation.SetMainDocumentation(this, value); }
        }

        public IList<string> GetPredefinedDocumentationSections()
        {
            return ItemDocumentation.GetDefaultDocumentationSections();
        }

        public ChangeTrackingState ChangeTrackingState { get; set; }
        public IChangeTrackingPrincipal PreviousState { get; set; }
        private Folder previousStateFolder;

        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ChangeTrackingState.Unchanged) ChangeTrackingState = ChangeTrackingState.Changed;
            if (Project != null) Project.IsChanged = true;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            return item is Folder other && other.Uid == Uid;
        }

        /// <summary>True for the copy that GetOrCreatePreviousState made.</summary>
        public bool IsPreviousState
        {
            get { return previousStateFolder == this; }
        }

        public void UpdateAfterDeserialization(List<IConcreteDiagramElement> elements) { }

        /// <summary>A removal is accepted, and an addition rejected, by deleting the folder.</summary>
        public GarreTix.Common.Commands.Command AcceptRemoving()
        {
            return new ElleRen.Core.Commands.DeleteFolderCommand(new List<Folder> { this }, Project);
        }

        public GarreTix.Common.Commands.Command RejectAdding()
        {
            return AcceptRemoving();
        }

        public ElleRen.Core.Comparison.ChangeApplication.ChangeApplicator GetChangeApplicator() { return null; }

        /// <summary>Compares the folder (left) with the state change tracking took of it (right).</summary>
        public ElleRen.Core.Comparison.IProjectItemComparer GetComparerWithPreviousState() { return new ElleRen.Core.Comparison.ModelElementComparer(this, PreviousState); }

        /// <summary>
        /// The folder as it stood when change tracking took its state: a copy of it, made the first
        /// time it is asked for (or anew when tracking takes the folder's state), that the previous
        /// states of its elements name as their owner.
        /// </summary>
        public Folder GetOrCreatePreviousState(bool anew = false)
        {
            if (previousStateFolder == null || anew)
            {
                previousStateFolder = (Folder)MemberwiseClone();
                previousStateFolder.previousStateFolder = previousStateFolder;
                previousStateFolder.ChangeTrackingState = ChangeTrackingState.Unchanged;
            }
            return previousStateFolder;
        }
        public string DefaultTypeSetName { get; set; }
        public DateTime CreationDate { get; private set; }
        public Project Project { get; set; }
        public Folder ParentFolder { get; private set; }
        public FolderType FolderType { get; set; }
        public string TypeName { get { return "folder"; } }

        public IReadOnlyList<Folder> NestedFolders { get { return nestedFolders; } }
        /// <summary>The nested folders, by their older name (a folder was a "model").</summary>
        public IReadOnlyList<Folder> NestedModels { get { return nestedFolders; } }
        public IReadOnlyList<Diagram> Diagrams { get { return diagrams; } }
        public ICollection<IModelElement> Elements { get { return elements; } }
        public ICollection<ModelElementBase> ElementBases { get { return elements.Select(x => x.Base).ToList(); } }
        public IReadOnlyList<TaggedValue> TaggedValues { get { return taggedValues; } }

        public event FolderEventHandler FolderAdded;
        public event FolderEventHandler FolderRemoved;

        public void AddNestedFolder(Folder folder)
        {
            if (folder == null || nestedFolders.Contains(folder)) return;
            folder.ParentFolder = this;
            folder.Project = this.Project;
            nestedFolders.Add(folder);
            FolderAdded?.Invoke(this, new FolderEventArgs(folder));
        }

        public void RemoveNestedFolder(Folder folder)
        {
            if (!nestedFolders.Remove(folder)) return;
            folder.ParentFolder = null;
            FolderRemoved?.Invoke(this, new FolderEventArgs(folder));
        }

        public IEnumerable<Folder> GetAllNestedFolders()
        {
            foreach (Folder folder in nestedFolders)
            {
                yield return folder;
                foreach (Folder nested in folder.GetAllNestedFolders()) yield return nested;
            }
        }

        public void AddDiagram(Diagram diagram)
        {
            if (diagram == null || diagrams.Contains(diagram)) return;
            diagram.Owner = this;
            diagrams.Add(diagram);
            DiagramAdded?.Invoke(this, new DiagramEventArgs(diagram));
        }

        /// <summary>A new diagram of the kind's class, added to the folder.</summary>
        public Diagram CreateDiagram(DiagramType diagramType)
        {
            var diagram = (Diagram)Activator.CreateInstance(diagramType.MainType, this, GenerateUniqueId());
            AddDiagram(diagram);
            return diagram;
        }

        /// <summary>The drawn elements of the folder's diagrams and of its nested folders' ones.</summary>
        public List<IConcreteDiagramElement> GetAllElements()
        {
            return new[] { this }.Concat(GetAllNestedFolders()).SelectMany(f => f.Diagrams).SelectMany(d => d.AllElements).ToList();
        }

        /// <summary>A diagram owner's name for AddDiagram.</summary>
        public void AddNestedDiagram(Diagram diagram)
        {
            AddDiagram(diagram);
        }

        public void RemoveNestedDiagram(Diagram diagram)
        {
            if (diagrams.Remove(diagram))
                DiagramRemoved?.Invoke(this, new DiagramEventArgs(diagram));
        }

        public void RemoveDiagramByID(string uid)
        {
            diagrams.RemoveAll(d => d.Uid == uid);
        }

        /// <summary>Removes every nested folder.</summary>
        public void DeleteAllNestedModels()
        {
            foreach (Folder folder in nestedFolders.ToList()) RemoveNestedFolder(folder);
        }

        /// <summary>This folder and the folders in it that pass the filter.</summary>
        public List<IElementRepository> FindRepository(Func<IElementRepository, bool> filter)
        {
            return new[] { this }.Concat(GetAllNestedFolders()).Cast<IElementRepository>().Where(filter).ToList();
        }

        /// <summary>Binds what the diagrams of the folder (and of the folders in it) refer to, after loading.</summary>
        public void BindReferences()
        {
            foreach (Diagram diagram in diagrams) diagram.BindReferences();
            foreach (Folder folder in nestedFolders) folder.BindReferences();
        }

        /// <summary>The files that the folder refers to.</summary>
        public List<ResourceItem> ResourceItems { get; } = new List<ResourceItem>();

        public void AddResourceItem(ResourceItem item)
        {
            if (item == null || ResourceItems.Contains(item)) return;
            item.ParentFolder = this;
            ResourceItems.Add(item);
        }

        /// <summary>Removes the item; the project tells ResourceItemDeleted.</summary>
        public void RemoveResourceItem(ResourceItem item)
        {
            if (ResourceItems.Remove(item)) Project?.OnResourceItemDeleted(item);
        }

        /// <summary>Whether the project tree shows the folder open.</summary>
        public bool ProjectTreeExpanded { get; set; }

        public bool ContainsDiagramName(string name)
        {
            return diagrams.Any(d => d.Name == name);
        }

        public Folder GetOwningFolder()
        {
            return this;
        }

        public string GenerateUniqueId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The namespace of the folder: its own, else (when allowed) the names of the folders
        /// above it and its own, joined by the separator.
        /// </summary>
        public string GetNamespace(bool allowAutoNamespaces, string namespaceSeparator = ".")
        {
            if (!string.IsNullOrEmpty(Namespace)) return Namespace;
            if (!allowAutoNamespaces) return string.Empty;
            string parent = ParentFolder != null ? ParentFolder.GetNamespace(true, namespaceSeparator) : string.Empty;
            return string.IsNullOrEmpty(parent) ? Name : parent + namespaceSeparator + Name;
        }

        public void AddElementToRepository(IModelElement item)
        {
            RepositoryMembers.Add(this, elements, item);
        }

        public void AddElementBaseToRepository(ModelElementBase item)
        {
            if (item != null && item.Model != null) AddElementToRepository(item.Model);
        }

        public void RemoveElementFromRepository(IModelElement item)
        {
            RepositoryMembers.Remove(this, elements, item);
        }

        public void RemoveElementBaseFromRepository(ModelElementBase item)
        {
            if (item != null) RemoveElementFromRepository(item.Model);
        }

        public ModelElementBase RemoveElementFromRepository(string uid)
        {
            return RepositoryMembers.Remove(this, elements, uid);
        }

        public List<IModelElement> FindModelElementsInRepository(Func<IModelElement, bool> filter)
        {
            return elements.Where(filter).ToList();
        }

        public void AddTaggedValue(TaggedValue taggedValue)
        {
            taggedValues.Add(taggedValue);
        }

        public bool ContainsTag(string tag)
        {
            return taggedValues.Any(x => x.Name == tag);
        }

        public bool ContainsTaggedValue(string tag, string value)
        {
            return RepositoryMembers.ContainsTaggedValue(taggedValues, tag, value);
        }

        public string GetTaggedValue(string tag)
        {
            return RepositoryMembers.GetTaggedValue(taggedValues, tag);
        }

        public List<object> GetTaggedValues(string tag)
        {
            return RepositoryMembers.GetTaggedValues(taggedValues, tag);
        }

        public GarreTix.Common.TextRendering.ILinkableObject GetLinkableObjectByID(string uid)
        {
            return Project?.GetLinkableObjectByID(uid);
        }

        public void InvalidateLayoutOfAllInstances() { }
        public void RegisterReferences() { }
        public void UnregisterReferences() { }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        /// <summary>
        /// Writes the folder with its glossaries, mapping definitions, brainstorming sessions,
        /// elements, diagrams, resource items and nested folders.
        /// </summary>
        public void Save(ElleRen.Core.ProjectXml.SimXmlWriter sxw, bool withContent)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("model");
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("name", Name ?? "");
            if (!string.IsNullOrEmpty(Namespace)) xw.WriteAttributeString("namespace", Namespace);
            if (FolderType != 0 && FolderType != FolderType.Folder) xw.WriteAttributeString("type", ((int)FolderType).ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (Locked) xw.WriteAttributeString("locked", "true");
            ItemDocumentation.SaveDocumentations(xw, Documentations);
            if (withContent)
            {
                foreach (Glossary.Glossary glossary in Glossaries) glossary.Save(xw);
                foreach (Mapping.MappingDefinition mapping in MappingDefinitions) mapping.Save(xw);
                foreach (Brainstorming.BrainstormingSession session in BrainstormingSessions) session.Save(xw);
                // The folder's elements are written in full here: the project's "items" hold only
                // the elements at its top.
                xw.WriteStartElement("elements");
                foreach (IModelElement element in elements)
                    (element as ModelElement)?.Save(xw, true);
                xw.WriteEndElement();
                xw.WriteStartElement("diagrams");
                foreach (Diagram diagram in diagrams) diagram.Save(sxw);
                xw.WriteEndElement();
                foreach (ResourceItem item in ResourceItems) item.Save(xw);
                foreach (Folder folder in nestedFolders) folder.Save(sxw, true);
            }
            xw.WriteEndElement();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
