using System.Collections.Generic;
using System;
using System.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What the project tree, the folder overview and the smart designer read and do on a folder
    /// beside its items.
    /// </summary>
    public partial class Folder : IOrderableItem, GarreTix.Common.TextRendering.ILinkableObject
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

        /// <summary>The folder's nested folders, diagrams, resource items, mapping definitions and brainstorming sessions, as the project tree orders them.</summary>
        public List<IOrderableItem> OwnedProjectItems
        {
            get { return NestedFolders.Cast<IOrderableItem>().Concat(Diagrams).Concat(ResourceItems).Concat(MappingDefinitions).Concat(BrainstormingSessions).ToList(); }
        }

        public IList<IOrderableItem> GetSiblings()
        {
            if (ParentFolder != null) return ParentFolder.OwnedProjectItems;
            return Project != null ? Project.Folders.Cast<IOrderableItem>().ToList() : new List<IOrderableItem> { this };
        }

        public IList<IOrderableItem> GetChildren(Type type)
        {
            return OwnedProjectItems.Where(x => type == null || type.IsInstanceOfType(x)).ToList();
        }

        public IOrderableItem GetParent()
        {
            return ParentFolder;
        }

        /// <summary>A folder owns folders (not itself nor one holding it), diagrams and resource items.</summary>
        public bool CanBeSubItem(IOrderableItem item)
        {
            if (item is Folder folder) return folder != this && !folder.GetAllNestedFolders().Contains(this);
            return item is Diagram || item is ResourceItem || item is Mapping.MappingDefinition || item is Brainstorming.BrainstormingSession;
        }

        public void AddSubItem(IOrderableItem item)
        {
            if (item is Folder folder) AddNestedFolder(folder);
            else if (item is Diagram diagram) AddDiagram(diagram);
            else if (item is ResourceItem resourceItem) AddResourceItem(resourceItem);
            else if (item is Mapping.MappingDefinition mapping) { mapping.ParentFolder = this; MappingDefinitions.Add(mapping); }
            else if (item is Brainstorming.BrainstormingSession session) { session.ParentFolder = this; BrainstormingSessions.Add(session); }
        }

        public void RemoveOwnedItem(IOrderableItem item)
        {
            if (item is Folder folder) RemoveNestedFolder(folder);
            else if (item is Diagram diagram) RemoveNestedDiagram(diagram);
            else if (item is ResourceItem resourceItem) ResourceItems.Remove(resourceItem);
            else if (item is Mapping.MappingDefinition mapping) MappingDefinitions.Remove(mapping);
            else if (item is Brainstorming.BrainstormingSession session) BrainstormingSessions.Remove(session);
        }

        public List<IOrderableItem> GetEntangledItems()
        {
            return new List<IOrderableItem>();
        }

        /// <summary>A folder is linked from a documentation text as the project's model elements are.</summary>
        public string ObjectUid => Uid;
        public GarreTix.Common.TextRendering.ILinkableObjectOwner ObjectOwner => Project;
        public string GetName(GarreTix.Common.TextRendering.LinkableObjectNameFormat format) => Name;
        public GarreTix.Common.TextRendering.LinkableObjectNameFormat[] GetFormats() => new[] { GarreTix.Common.TextRendering.LinkableObjectNameFormat.Default };
    }
}
