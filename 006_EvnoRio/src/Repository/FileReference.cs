/*
 * Describes one file entry in the repository: its identity, audit stamps, size, version, deletion
 * and upload state, and a list of rights held by users or groups. Save writes the entry as an "i"
 * XML element with short attribute names and nested rights. The static Load reads that same
 * element back, so the attribute names in both methods must stay in step. GetCopy builds a new
 * entry from the current one, and the AddRights and RemoveRights overloads edit the Rights list in
 * place.
 */
namespace EvnoRio.Repository;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

public class FileReference : IFolderItem, IRepositoryItem, IUploadableItem, IFileReference
{
    /// <summary>
    /// Each new instance gets a fresh GUID string as its Id, which Load then replaces with the
    /// stored value.
    /// </summary>
    public FileReference()
    {
        Id = Guid.NewGuid().ToString();
    }

    public FileReference(string name)
        : this()
    {
        Name = name;
    }

    public List<UserRight> Rights { get; } = [];

    public string? Id { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public int Length { get; set; }

    public string? CreationUserId { get; set; }

    public DateTime CreationDate { get; set; }

    public string? ChangeUserId { get; set; }

    public DateTime ChangeDate { get; set; }

    public Guid Version { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime? UploadingStartDate { get; set; }

    public string? UploadingSession { get; set; }

    public Folder? Parent { get; set; }

    public Folder? TryGetFolder(User user, ServerRepository repository)
    {
        return null;
    }

    /// <summary>
    /// Optional values (description, user ids, the deleted flag, upload start and session) are
    /// written only when set, and Load turns their absence back into null or false. Dates use the
    /// invariant culture so that Load's invariant parsing reads them back unchanged under any
    /// machine locale.
    /// </summary>
    public void Save(XmlTextWriter writer)
    {
        writer.WriteStartElement("i");
        writer.WriteAttributeString("id", Id);
        writer.WriteAttributeString("n", Name);
        if (!string.IsNullOrEmpty(Description))
        {
            writer.WriteAttributeString("desc", Description.ToString(CultureInfo.InvariantCulture));
        }

        writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));
        if (CreationUserId != null)
        {
            writer.WriteAttributeString("cu", CreationUserId);
        }

        writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));
        if (ChangeUserId != null)
        {
            writer.WriteAttributeString("mu", ChangeUserId);
        }

        if (IsDeleted)
        {
            writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));
        }

        // The session is written only together with the upload start date, so a session set
        // without a start date is not saved.
        if (UploadingStartDate.HasValue)
        {
            writer.WriteAttributeString("u", UploadingStartDate.Value.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("us", UploadingSession);
        }

        writer.WriteAttributeString("l", Length.ToString(CultureInfo.InvariantCulture));
        // The "N" format gives 32 hex digits without hyphens.
        writer.WriteAttributeString("v", Version.ToString("N"));
        UserRight.SaveUserRights(writer, Rights);
        writer.WriteEndElement();
    }

    /// <summary>
    /// The second arguments to the parsers supply fallbacks: DateTime.MinValue for both dates and 0
    /// for the length. When no GUID is read, the version becomes Guid.Empty.
    /// </summary>
    public static FileReference Load(ServerRepository repository, XElement xElem)
    {
        var r = new FileReference
        {
            Id = xElem.Attribute("id").GetValue(),
            Name = xElem.Attribute("n").GetValue(),
            Description = xElem.Attribute("desc").GetValue(),
            CreationDate = Parsers.ParseDateTimeInvariant(xElem.Attribute("cd").GetValue(), DateTime.MinValue),
            ChangeDate = Parsers.ParseDateTimeInvariant(xElem.Attribute("md").GetValue(), DateTime.MinValue),
            CreationUserId = xElem.Attribute("cu").GetValue(),
            ChangeUserId = xElem.Attribute("mu").GetValue(),
            IsDeleted = XmlUtils.GetBooleanValue(xElem.Attribute("d"), false),
            UploadingStartDate = Parsers.ParseDateTimeInvariant(xElem.Attribute("u").GetValue()),
            UploadingSession = xElem.Attribute("us").GetValue(),
            Length = Parsers.ParseIntInvariant(xElem.Attribute("l").GetValue(), 0),
        };
        r.Version = XmlUtils.GetGuidValue(xElem.Attribute("v")) ?? Guid.Empty;

        r.Rights.Clear();
        // Rights are read from the "urs" child element.
        r.Rights.AddRange(UserRight.LoadRights(repository, xElem.Element("urs")));
        return r;
    }

    /// <summary>
    /// The copy receives a new Id from the constructor rather than this entry's Id, and the upload
    /// fields and Parent are left unset. Its Rights list holds the same UserRight objects as this
    /// one, so editing an entry's rights through either object affects both.
    /// </summary>
    public IFolderItem GetCopy()
    {
        var r = new FileReference
        {
            ChangeDate = ChangeDate,
            ChangeUserId = ChangeUserId,
            CreationDate = CreationDate,
            CreationUserId = CreationUserId,
            Description = Description,
            IsDeleted = IsDeleted,
            Length = Length,
            Name = Name,
            Version = Version,
        };
        r.Rights.AddRange(Rights);
        return r;
    }

    /// <summary>
    /// Looks up the first entry whose User matches and adds a new empty entry when there is none.
    /// It then appends only those requested rights the entry does not already hold.
    /// </summary>
    public void AddRights(User user, Right[] rights)
    {
        var r = Rights.Where(x => x.User == user).FirstOrDefault();
        if (r == null)
        {
            r = new UserRight();
            Rights.Add(r);
        }

        r.Rights.AddRange(rights.Where(x => !r.Rights.Contains(x)));
    }

    /// <summary>
    /// Removes whole entries rather than single rights. For example, an entry for the user holding
    /// rights A and B is dropped entirely when the argument contains only A, so B is removed too.
    /// </summary>
    public void RemoveRights(User user, Right[] rights)
    {
        Rights.RemoveAll(x => x.User == user && x.Rights.Any(y => rights.Contains(y)));
    }

    public void HasRight(User user, Right right)
    {
        Rights.Any(x => x.User == user && x.Rights.Any(y => right == y));
    }

    /// <summary>
    /// Same lookup and merge as the user overload, matched on Group instead of User.
    /// </summary>
    public void AddRights(UserGroup group, Right[] rights)
    {
        var r = Rights.Where(x => x.Group == group).FirstOrDefault();
        if (r == null)
        {
            r = new UserRight();
            Rights.Add(r);
        }

        r.Rights.AddRange(rights.Where(x => !r.Rights.Contains(x)));
    }

    /// <summary>
    /// As with the user overload, any overlap with the given rights removes the group's whole
    /// entry.
    /// </summary>
    public void RemoveRights(UserGroup group, Right[] rights)
    {
        Rights.RemoveAll(x => x.Group == group && x.Rights.Any(y => rights.Contains(y)));
    }

    public void HasRight(UserGroup group, Right right)
    {
        Rights.Any(x => x.Group == group && x.Rights.Any(y => right == y));
    }
}
