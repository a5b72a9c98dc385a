/*
 * Keeps a tree of repository items in memory, with audit fields, soft deletion and per-user or
 * per-group rights, and stores it as compact XML. Public AddItem and RemoveItem go through
 * ServerRepository.CheckRights and stamp audit fields. Load and the reparenting inside
 * AddItemInternal skip those checks. The recursive finders walk the items lists of nested folders.
 * Save and Load use the same element and attribute names, so a saved tree can be rebuilt.
 */
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using EvnoRio.Exceptions;

namespace EvnoRio.Repository;

public class Folder : IFolderItem
{
    /// <summary>
    /// Every folder gets a fresh GUID string as Id; Load and callers may overwrite it afterwards.
    /// </summary>
    public Folder()
    {
        Id = Guid.NewGuid().ToString();
    }

    public Folder(string name, string description) : this()
    {
        Name = name;
        Description = description;
    }

    public string Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string? CreationUserId { get; set; }

    public DateTime CreationDate { get; set; }

    public string? ChangeUserId { get; set; }

    public DateTime ChangeDate { get; set; }

    public bool IsDeleted { get; set; }

    public Folder? Parent { get; set; }

    /// <summary>
    /// Backing store for Items; outside code sees it only through a read-only wrapper, so all
    /// changes pass through the methods below.
    /// </summary>
    private readonly List<IFolderItem> items = [];
    public IList<IFolderItem> Items => items.AsReadOnly();
    public List<UserRight> Rights { get; } = [];

    /// <summary>
    /// The duplicate check runs before the rights check, so a name clash returns false even for a
    /// user without Write. Both timestamps come from separate DateTime.Now calls and may differ by
    /// a tick.
    /// </summary>
    public bool AddItem(IFolderItem item, User? user)
    {
        if (ExistsItem(item.Id, item.Name)) return false;
        if (!Repository.ServerRepository.CheckRights(this, user, Right.Write)) return false;
        item.CreationUserId = user.Id;
        item.ChangeUserId = user.Id;
        item.CreationDate = DateTime.Now;
        item.ChangeDate = DateTime.Now;
        AddItemInternal(item);

        return true;
    }

    /// <summary>
    /// Moving an item first removes it irreversibly from its old parent, so it is never listed in
    /// two folders at once.
    /// </summary>
    private bool AddItemInternal(IFolderItem item)
    {
        if (item.Parent != null)
        {
            item.Parent.RemoveItem(item, null,true);
        }

        item.Parent = this;
        items.Add(item);

        return true;
    }

    /// <summary>
    /// Soft-deleted items are ignored, so after deleting "Docs" a new "docs" can be added. Names
    /// match case-insensitively and ids match exactly.
    /// </summary>
    public bool ExistsItem(string itemId, string itemName)
    {
        return items.Any(x => !x.IsDeleted && (x.Id == itemId || string.Equals(x.Name, itemName, StringComparison.InvariantCultureIgnoreCase)));
    }

    /// <summary>
    /// Rights are checked on the item itself, not on this folder. An item whose upload has started
    /// cannot be removed at all. Without irreversibleDelete the item stays in the list and is only
    /// marked deleted.
    /// </summary>
    public bool RemoveItem(IFolderItem item, User? user, bool irreversibleDelete = false)
    {
        if (!Repository.ServerRepository.CheckRights(item, user, Right.Write)) return false;

        if (item is IUploadableItem uploadableItem && uploadableItem.UploadingStartDate.HasValue)
        {
            throw new FileLockedDuringUploadingException();
        }

        if (irreversibleDelete)
        {
            items.Remove(item);
        }
        else
        {
            item.ChangeDate = DateTime.Now;
            item.ChangeUserId = user.Id;
            item.IsDeleted = true;
        }
        return true;
    }

    /// <summary>
    /// The lookup does not filter out deleted items, so an already soft-deleted item can be found
    /// here and then removed for good.
    /// </summary>
    public bool RemoveItemById(string id, User user, bool irreversibleDelete)
    {
        var i = items.FirstOrDefault(x => x.Id == id);
        if (i == null) return false;
        return RemoveItem(i, user, irreversibleDelete);
    }

    public IFolderItem? GetItemById(string id)
    {
        return items.FirstOrDefault(x => x.Id == id);
    }

    public bool RemoveItemByName(string name, User user)
    {
        // Only items that are not deleted can match, and this path always does a soft delete.
        var i = items.FirstOrDefault(x => !x.IsDeleted && string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase));
        if (i == null) return false;
        RemoveItem(i, user, false);
        return true;
    }

    /// <summary>
    /// Depth-first: a deleted folder is added, and then its deleted descendants are added too. If
    /// folder A is deleted and holds deleted file B, the list holds A, then B.
    /// </summary>
    public List<object> GetDeletedItems()
    {
        var list = new List<object>();

        foreach (var item in items)
        {
            if (item.IsDeleted)
            {
                list.Add(item);
            }
            if (item is Folder subFolder)
            {
                list.AddRange(subFolder.GetDeletedItems());
            }
        }

        return list;
    }

    public Folder? TryGetFolder(User? user, Repository.ServerRepository repository)
    {
        if (!Repository.ServerRepository.CheckRights(this, user, Right.Read)) return null;
        return this;
    }

    /// <summary>
    /// Attributes with no value (empty description, null user ids, not deleted) are left out. Dates
    /// use the invariant culture so Load can parse them on any machine. The rights are written
    /// before the child elements.
    /// </summary>
    public void Save(XmlTextWriter writer)
    {
        writer.WriteStartElement("f");
        writer.WriteAttributeString("id", Id);
        writer.WriteAttributeString("n", Name);
        if (!string.IsNullOrEmpty(Description)) writer.WriteAttributeString("desc", Description);
        writer.WriteAttributeString("cd", CreationDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (CreationUserId != null) writer.WriteAttributeString("cu", CreationUserId);
        writer.WriteAttributeString("md", ChangeDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (ChangeUserId != null) writer.WriteAttributeString("mu", ChangeUserId);
        if (IsDeleted) writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));

        UserRight.SaveUserRights(writer, Rights);

        foreach (var item in items)
        {
            item.Save(writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Missing attributes go through GetValue, and dates that cannot be parsed fall back to
    /// DateTime.MinValue. Children are attached with AddItemInternal, so no rights check or audit
    /// change happens while loading.
    /// </summary>
    public static Folder Load(Repository.ServerRepository repository, XElement xFolder)
    {
        var folder = new Folder();
        folder.Id = xFolder.Attribute("id").GetValue();
        folder.Name = xFolder.Attribute("n").GetValue();
        folder.Description = xFolder.Attribute("desc").GetValue();
        folder.CreationDate = Parsers.ParseDateTimeInvariant(xFolder.Attribute("cd").GetValue(), DateTime.MinValue);
        folder.ChangeDate = Parsers.ParseDateTimeInvariant(xFolder.Attribute("md").GetValue(), DateTime.MinValue);
        folder.CreationUserId = xFolder.Attribute("cu").GetValue();
        folder.ChangeUserId = xFolder.Attribute("mu").GetValue();
        folder.IsDeleted = XmlUtils.GetBooleanValue(xFolder.Attribute("d"), false);

        // Child elements are chosen by tag: f folder, p project reference, l symbolic link, i file
        // reference. Any other tag, including urs, adds no item.
        foreach (var item in xFolder.Elements())
        {
            if (item.Name == "f")
            {
                folder.AddItemInternal(Load(repository, item));
            }
            else if (item.Name == "p")
            {
                folder.AddItemInternal(ProjectReference.Load(repository, item));
            }
            else if (item.Name == "l")
            {
                folder.AddItemInternal(SymbolicLink.Load(repository, item));
            }
            else if (item.Name == "i")
            {
                folder.AddItemInternal(FileReference.Load(repository, item));
            }
        }

        // Rights are read from the single urs child after the items have been built.
        folder.Rights.Clear();
        folder.Rights.AddRange(UserRight.LoadRights(repository, xFolder.Element("urs")));

        return folder;
    }

    /// <summary>
    /// The direct children are checked before any subfolder is searched. Deleted entries are not
    /// filtered out. A child is descended into only when its TryGetFolder returns a folder, which
    /// for a Folder means the user holds Read on it.
    /// </summary>
    public ProjectReference? GetProjectReferenceRecursively(User user, Repository.ServerRepository repository, string projectId)
    {
        var item = items.FirstOrDefault(x => x is ProjectReference && x.Id == projectId);
        if (item != null) return item as ProjectReference;

        foreach (var subItem in items)
        {
            var folder = subItem.TryGetFolder(user, repository);
            if (folder == null) continue;
            var project = folder.GetProjectReferenceRecursively(user, repository, projectId);
            if (project != null) return project;
        }

        return null;
    }

    /// <summary>
    /// Same search order and rights gating as GetProjectReferenceRecursively, but it matches any
    /// IFileReference.
    /// </summary>
    public IFileReference? GetFileReferenceRecursively(User user, Repository.ServerRepository repository, string fileId)
    {
        var item = items.FirstOrDefault(x => x is IFileReference && x.Id == fileId);
        if (item != null) return item as IFileReference;

        foreach (var subItem in items)
        {
            var folder = subItem.TryGetFolder(user, repository);
            if (folder == null) continue;
            var fileRef = folder.GetFileReferenceRecursively(user, repository, fileId);
            if (fileRef != null) return fileRef;
        }

        return null;
    }

    /// <summary>
    /// Depth-first search over subfolders only. It does no rights check and does not skip deleted
    /// folders. This folder itself is never matched.
    /// </summary>
    public Repository.Folder? FindFolder(string id)
    {
        foreach (var item in items)
        {
            if (item is Folder folder)
            {
                if (item.Id == id) return (Repository.Folder)item;
                var subFolder = folder.FindFolder(id);
                if (subFolder != null) return subFolder;
            }
        }

        return null;
    }

    public void AddRights(User user, Right[] rights)
    {
        var userRights = Rights.Where(x => x.User == user).FirstOrDefault();
        if (userRights == null)
        {
            userRights = new UserRight();
            Rights.Add(userRights);
        }

        userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
    }

    public void RemoveRights(User user, Right[] rights)
    {
        Rights.RemoveAll(x => x.User == user && x.Rights.Any(y => rights.Contains(y)));
    }

    public void HasRight(User user, Right right)
    {
        Rights.Any(x => x.User == user && x.Rights.Any(y => right == y));
    }

    public void AddRights(UserGroup group, Right[] rights)
    {
        var userRights = Rights.Where(x => x.Group == group).FirstOrDefault();
        if (userRights == null)
        {
            userRights = new UserRight();
            Rights.Add(userRights);
        }

        userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
    }

    public void RemoveRights(UserGroup group, Right[] rights)
    {
        Rights.RemoveAll(x => x.Group == group && x.Rights.Any(y => rights.Contains(y)));
    }

    public void HasRight(UserGroup group, Right right)
    {
        Rights.Any(x => x.Group == group && x.Rights.Any(y => right == y));
    }

    /// <summary>
    /// Pre-order: each subfolder comes before its own descendants. Deleted folders are included.
    /// </summary>
    public List<Folder> GetRecursivelyAllSubFolders()
    {
        var list = new List<Folder>();

        foreach (var item in items)
        {
            if (item is Folder subFolder)
            {
                list.Add(subFolder);
                list.AddRange(subFolder.GetRecursivelyAllSubFolders());
            }
        }

        return list;
    }

    /// <summary>
    /// A deleted match is skipped unless includeDeleted is set, but the search still goes into a
    /// deleted folder's children. If no item matches, null is returned.
    /// </summary>
    public IRepositoryItem FindItem(string id, bool includeDeleted = false)
    {
        foreach (var item in items)
        {
            if (item.Id == id && (!item.IsDeleted | includeDeleted))
                return item;

            if (item is Folder subFolder)
            {
                var subItem = subFolder.FindItem(id, includeDeleted);
                if (subItem != null) return subItem;
            }
        }

        return null;
    }

    /// <summary>
    /// The copy gets a new Id from the parameterless constructor, and its item list starts empty.
    /// Only the fields listed here and the Rights entries are carried over.
    /// </summary>
    public IFolderItem GetCopy()
    {
        var folder = new Folder
        {
            ChangeDate = ChangeDate,
            ChangeUserId = ChangeUserId,
            CreationDate = CreationDate,
            CreationUserId = CreationUserId,
            Description = Description,
            IsDeleted = IsDeleted,
            Name = Name
        };
        folder.Rights.AddRange(Rights);

        return folder;
    }
}
