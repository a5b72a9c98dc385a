/*
 * Adapts a SharePoint site to IRepositoryBrowser by turning its path and item calls into calls on
 * one SharePointClient. A List path holds a list's GUID and stands for the top of a library, and
 * an Item path holds a server-relative URL. List paths are resolved to the library's root folder,
 * and the lists themselves make up the root level. Configuration must be set before Initialize,
 * and Initialize must run before any member that reaches the server.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ThirdPartyRepositoryBrowser.Core;
using GarreTix.Common.Utils;
using System;
using System.Text;

namespace SharePointRepositoryBrowser
{
public class SharePointBrowser : IRepositoryBrowser
{
    /// <summary>
    /// Created and opened by Initialize; null until then.
    /// </summary>
    private SharePointClient client;
    
    public RepositoryConfiguration Configuration { get; set; }
    
    public SharePointBrowser()
    {
        
    }

    /// <summary>
    /// Reads the site URL, user name and secure password from Configuration under the keys Domain,
    /// UserName and Password, then opens the client.
    /// </summary>
    public void Initialize()
    {
        client = new SharePointClient();
        client.SharePointDomain = 
            Configuration.GetValue("Domain");
        client.UserName = 
            Configuration.GetValue(nameof(SharePointClient.UserName));
        client.Password = 
            Configuration.GetSecureValue(nameof(SharePointClient.Password));
        client.Open();
    }
    
    /// <summary>
    /// The cast means any other IRepositoryPath type throws InvalidCastException. A null filter
    /// keeps every file; otherwise a file stays only if its Name matches the wildcard pattern.
    /// </summary>
    public IList<IRepositoryFile> GetFiles(IRepositoryPath path, string filter)
    {
        SharePointPath sharePPath = (SharePointPath) path;

        List<IRepositoryFile> files = new List<IRepositoryFile>();
        if (sharePPath.Type == SharePointPathType.List)
        {
            files.AddRange(client.GetListFiles(sharePPath.Id)
                .Where(x => filter == null || StringUtils.CheckWildcardPattern(x.Name, filter)));
        }
        else if (sharePPath.Type == SharePointPathType.Item)
        {
             files.AddRange(client.GetFiles (sharePPath.Id).
                 Where(x => filter == null || StringUtils.CheckWildcardPattern(x.Name, filter))
             );
        }
        return files;
    }

    /// <summary>
    /// Same dispatch as GetFiles but unfiltered. A List path lists the folders in the library's
    /// root folder, and an Item path lists those in the folder at that URL.
    /// </summary>
    public IList<IRepositoryFolder> GetFolders(IRepositoryPath path)
    {
        SharePointPath sharePPath = (SharePointPath) path;

        List<IRepositoryFolder> folders = new List<IRepositoryFolder>();
        
        if (sharePPath.Type == SharePointPathType.List)
        {
            folders.AddRange(client.GetListFolders(sharePPath.Id) );
        }
        else if (sharePPath.Type == SharePointPathType.Item)
        {
             folders.AddRange(client.GetFolders (sharePPath.Id) );
        }
        return folders;
    }

    /**
     * if filter is not null, then only files that match the filter are returned
     * folders are not filtered
     */
    public IList<IRepositoryItem> GetItems(IRepositoryPath path, string filter)
    {
        // A null path means the top level, which is the site's lists rather than any folder.
        if (path == null)
        {
            return GetRootItems();
        }
        
        List<IRepositoryItem> items = new List<IRepositoryItem>();
        // Folders come before files in the result.
        items.AddRange(GetFolders(path));
        items.AddRange(GetFiles(path, filter) );
        return items;
    }

    /// <summary>
    /// Picks the client overload from the item's runtime type; any other item type is left alone
    /// and gives false.
    /// </summary>
    public bool Rename(IRepositoryItem item, string newName)
    { 
        if (item is SharePointFile)
        {
            return client.Rename((SharePointFile) item, newName) ;
        }
        if (item is SharePointFolder folder)
        {
            return client.Rename( folder , newName);
        }
        return false;
    }

    public bool Delete(IRepositoryItem item)
    {
        if (item is SharePointFile)
        {
            return client.Delete((SharePointFile) item);
        }

        if (item is SharePointFolder folder)
        {
            return client.Delete( folder);
        }

        return false;
    }

    public bool Delete(IRepositoryPath item)
    {
        throw new NotSupportedException();
    }

    public bool Save(IRepositoryPath path, string name, Stream data)
    {
        return client.Save(path,  name,  data);
    }

    public Stream Load(IRepositoryPath path)
    {
        return client.Load(path);
    }

    public IList<IRepositoryFile> GetRootFiles()
    {
        return GetFiles(null, null);
    }

    public IList<IRepositoryFolder> GetRootFolders()
    {
        return client.GetLists().Cast<IRepositoryFolder>().ToList();
    }

    public IList<IRepositoryItem> GetRootItems()
    {
        return client.GetLists().Cast<IRepositoryItem>().ToList();
    }

    public IRepositoryPath GetParentFolder(IRepositoryPath path)
    {
        // A List path is a library's top, so it has no parent here.
        if (((SharePointPath) path).Type == SharePointPathType.List)
        {
            return null;
        }

        return client.GetParentFolder(path.Id);
    }

    public void CreateFolder(IRepositoryPath path, string name)
    {
        // Folders are only created under Item paths; for a List path the call does nothing.
        if (((SharePointPath) path).Type != SharePointPathType.List)
        {
            client.CreateFolder(path.Id, name);
        }
    }

    /// <summary>
    /// Joins the Ids with one '/' between parts and drops the trailing one: '/Docs/' and 'a' give
    /// '/Docs/a/', then '/Docs/a'. The result is an Item path whose Id and display name are both
    /// the joined string.
    /// </summary>
    public IRepositoryPath CombinePath(params IRepositoryPath[] paths)
    {
        StringBuilder sb = new StringBuilder();
        foreach (IRepositoryPath path in paths)
        {
            sb.Append( path.Id);
            if (sb[sb.Length - 1] != '/')
            {
                sb.Append("/");
            }
        }

        if (sb[sb.Length - 1] == '/')
        {
            sb.Remove(sb.Length - 1, 1);
        }
        return new SharePointPath(SharePointPathType.Item, sb.ToString(), sb.ToString());
    }

    public IRepositoryPath CombinePath(IRepositoryPath path, string name)
    {
        // A library's path holds its list id: its files stand in the library's root folder.
        if (((SharePointPath) path).Type == SharePointPathType.List)
        {
            path = client.GetListRootFolder(path.Id);
        }
        // Example: an Id of '/Docs' or '/Docs/' with name 'a.txt' gives '/Docs/a.txt'.
        StringBuilder sb = new StringBuilder();
        sb.Append( path.Id);
        if (sb[sb.Length - 1] != '/')
        {
            sb.Append("/");
        }
        sb.Append(name);
        
        return new SharePointPath(SharePointPathType.Item, sb.ToString(), sb.ToString());
    }

    public void Dispose()
    {
        client.Dispose();
    }
    
    public IRepositoryPath GetPath(string path)
    {
        return new SharePointPath(SharePointPathType.Item, path, path);
    }

    /// <summary>
    /// Splits a full file path into folder and name, so '/Docs/sub/a.txt' uploads 'a.txt' into
    /// '/Docs/sub'.
    /// </summary>
    public void Save(IRepositoryPath repositoryPath, Stream dataStream)
    {
        client.Save(GetFolderName(repositoryPath), GetFileName(repositoryPath), dataStream);
    }

    
    /// <summary>
    /// Returns the text after the last '/'. With no slash, LastIndexOf gives -1, the start becomes
    /// 0 and the whole Id is returned.
    /// </summary>
    public string GetFileName(IRepositoryPath repositoryPath)
    {
        string str = repositoryPath.Id;
        int i = str.LastIndexOf("/") + 1;
        return str.Substring(i);
    }

    /// <summary>
    /// Returns the text before the last '/' as an Item path, so '/Docs/sub/a.txt' gives
    /// '/Docs/sub'.
    /// </summary>
    public IRepositoryPath GetFolderName(IRepositoryPath repositoryPath)
    {
        string str = repositoryPath.Id;
        int i = str.LastIndexOf("/");
        string part = str.Substring(0, i);
        
        SharePointPath sharePPath = new SharePointPath( SharePointPathType.Item, part, part);
        return sharePPath;
    }
}
}
