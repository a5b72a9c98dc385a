/*
 * Holds the repository view of one SharePoint folder or list, with its metadata and the CSOM
 * object in SharePointObject. Unlike SharePointFile, Path is stored and set by whoever creates it.
 * Folders get an Item path holding their server-relative URL, and lists get a List path holding
 * their GUID.
 */
using System;
using ThirdPartyRepositoryBrowser.Core;
using Microsoft.SharePoint.Client;

namespace SharePointRepositoryBrowser
{
public class SharePointFolder : IRepositoryFolder
{
    private readonly string id;
    
    public string Id
    {
        get
        {
            return id;
        }
    }
    
    private readonly  string name;

    public string Name
    {
        get
        {
            return name;
        }
    }
    
    private readonly string displayName;

    public string DisplayName
    {
        get
        {
            return displayName;
        }
    }

    public string CreationUserName { get; set; }
    public string CreationUserId { get; set; }
    public string ChangeUserName { get; set; }
    public string ChangeUserId { get; set; }
    public DateTime? CreationDate { get; set; }
    public DateTime? ChangeDate { get; set; }
    public DateTime? LastAccessDate { get; set; }
    public IRepositoryPath Path { get; set; }
    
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
    /// Name and display name get the same value; Path stays null until set.
    /// </summary>
    public SharePointFolder(string name, string id)
    {
        displayName = name;
        this.name = name;
        this.id = id;
    }
}
}
