/*
 * Holds the repository view of one SharePoint file: its name, its server-relative URL as Id, user
 * and date metadata, its size and the CSOM object behind it. SharePointClient fills the settable
 * fields after construction.
 */
using System;
using ThirdPartyRepositoryBrowser.Core;

namespace SharePointRepositoryBrowser
{
public class SharePointFile : IRepositoryFile
{
    private readonly string id;

    public string Id
    {
        get { return id; }
    }

    private string  name;

    public string Name
    {
        get
        {
            return name;
        }
    }

    private string displayName;

    public string DisplayName
    {
        get
        {
            return displayName;
        }
    }

    public string CreationUserName { get;set; }
    
    public string CreationUserId { get; set; }
    
    public string ChangeUserName { get; set; }
    
    public string ChangeUserId { get; set; }
    
    public DateTime? CreationDate { get; set; }
    public DateTime? ChangeDate { get; set; }
    public DateTime? LastAccessDate { get; set; }
    public long Length { get; set; }
    
    private object sharePointObject;
    public object SharePointObject
    {
        get
        {
            return sharePointObject;
        }
        set
        {
            sharePointObject = value;
        }
    }

    /// <summary>
    /// Built anew on each get as an Item path whose Id and display name are both the file's Id.
    /// </summary>
    public IRepositoryPath Path
    {
        get { return new SharePointPath(SharePointPathType.Item, id, id); }
    }

    /// <summary>
    /// Name and display name always get the same value.
    /// </summary>
    public SharePointFile(string name, string id)
    {
        displayName = name;
        this.name = name;
        this.id = id;
    }
}
}
