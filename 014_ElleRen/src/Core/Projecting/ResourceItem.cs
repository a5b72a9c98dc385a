using System.Runtime.CompilerServices;
using ElleRen.Core.Projecting.Images;
using ElleRen.Core.Projecting.Model;
using ElleRen.Synchro.Synchronization;
using ElleRen.Resources;
using ElleRen.Synchro.Localization;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Handler for events that carry ResourceItemEventArgs.
/// </summary>
public delegate void ResourceItemEventHandler(object sender, ResourceItemEventArgs e);

/// <summary>The resource item that an event of the project (deleted ...) is about.</summary>
public class ResourceItemEventArgs : EventArgs
{
    public ResourceItemEventArgs(ResourceItem resourceItem)
    {
        ResourceItem = resourceItem;
    }

    public ResourceItem ResourceItem { get; }
}

/// <summary>
/// A file that a folder of the project refers to (a document, a picture, an attachment): its
/// name and description in the project tree and the path of the file.
/// </summary>
public class ResourceItem : IIdentifiableProjectItem, ElleRen.Core.ChangeTracking.IChangeTrackable, IOrderableItem
{
    private string name;
    private string description;
    private string resourcePath;

    public ResourceItem(Project project, string name, string resourcePath)
    {
        Project = project;
        Uid = Guid.NewGuid().ToString();
        CreationDate = DateTime.Now;
        this.name = name;
        this.resourcePath = resourcePath;
    }

    public string Uid { get; set; }
    public DateTime CreationDate { get; private set; }
    public string TypeName { get { return "resource-item"; } }
    public Project Project { get; set; }
    public Folder ParentFolder { get; set; }
    public bool ProjectTreeExpanded { get; set; }

    /// <summary>Position of the item among its siblings in the project tree.</summary>
    public int ProjectTreeOrderIndex { get; set; }

    /// <summary>A file or a hyperlink.</summary>
    public ResourceType Type { get; set; }

    /// <summary>The file was copied into the project's folder, and the path names the copy.</summary>
    public bool IsEmbedded { get; set; }

    [ModelPart]
    public string Name
    {
        get { return name; }
        set { if (name != value) { name = value; MarkAsChanged(); } }
    }

    [ModelPart]
    public string Description
    {
        get { return description; }
        set { if (description != value) { description = value; MarkAsChanged(); } }
    }

    /// <summary>The file, relative to the project file's folder when it lies there.</summary>
    [ModelPart]
    public string ResourcePath
    {
        get { return resourcePath; }
        set { if (resourcePath != value) { resourcePath = value; MarkAsChanged(); } }
    }

    public ElleRen.Core.ChangeTracking.ChangeTrackingState ChangeTrackingState { get; set; }
    public ElleRen.Core.ChangeTracking.IChangeTrackingPrincipal PreviousState { get; set; }

    public void MarkAsChanged()
    {
        if (ChangeTrackingState == ElleRen.Core.ChangeTracking.ChangeTrackingState.Unchanged && Project != null && Project.TrackedChanges)
            ChangeTrackingState = ElleRen.Core.ChangeTracking.ChangeTrackingState.Changed;
    }

    public bool IsChangeOf(ElleRen.Core.ChangeTracking.IChangeTrackable item)
    {
        return item is ResourceItem other && other.Uid == Uid && other != this;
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

    /// <summary>Writes the item as its folder's "resource-item".</summary>
    public void Save(System.Xml.XmlTextWriter xw)
    {
        xw.WriteStartElement("resource-item");
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", name ?? "");
        xw.WriteAttributeString("path", resourcePath ?? "");
        xw.WriteAttributeString("type", Type.ToString());
        if (IsEmbedded) xw.WriteAttributeString("embedded", "true");
        if (!string.IsNullOrEmpty(description)) xw.WriteAttributeString("description", description);
        xw.WriteEndElement();
    }

    /// <summary>Reads an item that Save wrote.</summary>
    public static ResourceItem Load(Project project, System.Xml.Linq.XElement elem)
    {
        return new ResourceItem(project, (string)elem.Attribute("name"), (string)elem.Attribute("path"))
        {
            Uid = (string)elem.Attribute("id") ?? Guid.NewGuid().ToString(),
            Type = Enum.TryParse((string)elem.Attribute("type"), out ResourceType type) ? type : ResourceType.Unknown,
            IsEmbedded = (string)elem.Attribute("embedded") == "true",
            description = (string)elem.Attribute("description")
        };
    }

    /// <summary>The items beside the resource item in the project tree: those of its folder.</summary>
    public IList<IOrderableItem> GetSiblings()
    {
        return ParentFolder != null ? ParentFolder.OwnedProjectItems : new List<IOrderableItem> { this };
    }

    /// <summary>A resource item owns no project tree items.</summary>
    public IList<IOrderableItem> GetChildren(Type type) => new List<IOrderableItem>();
    public IOrderableItem GetParent() => ParentFolder;
    public bool CanBeSubItem(IOrderableItem item) => false;
    public void AddSubItem(IOrderableItem item) { }
    public void RemoveOwnedItem(IOrderableItem item) { }
    public List<IOrderableItem> GetEntangledItems() => new List<IOrderableItem>();
}
