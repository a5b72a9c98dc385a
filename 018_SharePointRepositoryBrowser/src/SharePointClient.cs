/*
 * Wraps a SharePoint CSOM ClientContext and turns its lists, folders and files into the repository
 * wrapper types. SharePointDomain, UserName and Password must be set and Open called before any
 * other method, since each one uses the context Open creates. Items are addressed by
 * server-relative URL and lists by GUID string, and GetListRootFolder bridges the two. Methods
 * queue loads or changes on the context, and these reach the server only when ExecuteQuery runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using ThirdPartyRepositoryBrowser.Core;
using Microsoft.SharePoint.Client;
using File = Microsoft.SharePoint.Client.File;
using Folder = Microsoft.SharePoint.Client.Folder;
using ListItem = Microsoft.SharePoint.Client.ListItem;
using Web = Microsoft.SharePoint.Client.Web;

namespace SharePointRepositoryBrowser
{
public class SharePointClient : IDisposable
{
    /// <summary>
    /// Site URL handed to ClientContext by Open.
    /// </summary>
    private string sharePointDomain;
    
    private SecureString password;
    
    private string userName;
    
    /// <summary>
    /// Null until Open; shared by every server call and released by Dispose.
    /// </summary>
    private ClientContext context;
    
    public string SharePointDomain
    {
        get
        {
            return sharePointDomain;
        }
        set
        {
            sharePointDomain = value;
        }
    }

    public SecureString Password
    {
        get
        {
            return password;
        }
        set
        {
            password = value;
        }
    }

    public string UserName
    {
        get
        {
            return userName;
        }
        set
        {
            userName = value;
        }
    }

    public SharePointClient()
    {
        
    }

    public void Open()
    {
        context = new ClientContext(sharePointDomain);
        context.Credentials =  new SharePointOnlineCredentials(userName, password );
    }

    /// <summary>
    /// Renames by moving the file within its folder. The target string uses
    /// SharePointPath.ToString, which returns the parent's display name, here its server-relative
    /// URL. Any exception, including one from ExecuteQuery, gives false.
    /// </summary>
    public bool Rename(SharePointFile fileItem, string newName)
    {
        try
        {
            File oldFile = context.Web.GetFileByServerRelativeUrl(fileItem.Id);
            oldFile.MoveTo(GetParentFolder(fileItem.Id) + "/" + newName, MoveOperations.None);
            context.ExecuteQuery();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Renames through the folder's list item, setting both the Title and FileLeafRef fields in one
    /// update; any exception gives false.
    /// </summary>
    public bool Rename(SharePointFolder folderItem, string newName)
    {
        try
        {
            ListItem item = context.Web.GetFolderByServerRelativeUrl(folderItem.Path.Id).ListItemAllFields;
            item["Title"] = newName;
            item["FileLeafRef"] = newName;
            item.Update();
            context.ExecuteQuery();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// A List path is swapped for its library's root folder; any other path is used by its Id.
    /// Returns true once the upload returns, because upload errors surface as exceptions.
    /// </summary>
    public bool Save(IRepositoryPath parentFolderPath, string fileName, Stream stream )
    {
        SharePointPath sharePath = parentFolderPath as SharePointPath;
        if (sharePath != null)
        {
            SharePointPath path = sharePath ;
            if (path.Type == SharePointPathType.List)
            {
                parentFolderPath = GetListRootFolder(path.Id);
            }
        }

        UploadStream(parentFolderPath.Id , stream, fileName);
        return true;
    }

    /// <summary>
    /// Expects a list GUID string, so Guid.Parse throws FormatException on anything else. Costs one
    /// round trip and returns an Item path whose Id is the root folder's server-relative URL and
    /// whose display name is the folder's name.
    /// </summary>
    internal IRepositoryPath GetListRootFolder(string listId)
    {
        List oList = context.Web.Lists.GetById(Guid.Parse(listId));
        context.Load(oList.RootFolder);

        
        context.ExecuteQuery();
        return new SharePointPath(SharePointPathType.Item, oList.RootFolder.Name, oList.RootFolder.ServerRelativeUrl);
    }


    /// <summary>
    /// Unlike Rename, errors are not caught here: a failed delete throws instead of giving false.
    /// </summary>
    public bool Delete(SharePointFile fileItem)
    {
        File oldFile = context.Web.GetFileByServerRelativeUrl(fileItem.Id);
        oldFile.DeleteObject();
        context.ExecuteQuery();
        return true;
    }

    public bool Delete(SharePointFolder folderItem)
    {
        Folder folder = context.Web.GetFolderByServerRelativeUrl(folderItem.Path.Id);
        folder.DeleteObject();
        context.ExecuteQuery();
        return true;
    }

    /// <summary>
    /// The root '/' gives null before any query. Otherwise the parent's URL is loaded and used as
    /// both Id and display name.
    /// </summary>
    public IRepositoryPath GetParentFolder( string folderPath )
    {
        Folder folder = this.context.Web.GetFolderByServerRelativeUrl(folderPath);
        if (folderPath == "/")
        {
            return null;
        }
        this.context.Load(folder.ParentFolder,p => p.Name ,p => p.Properties, p=> p.ServerRelativeUrl);
        this.context.ExecuteQuery();

        return new SharePointPath(SharePointPathType.Item, folder.ParentFolder.ServerRelativeUrl, folder.ParentFolder.ServerRelativeUrl);
    }

    /// <summary>
    /// Needs two round trips before the add: one loads the folder and one loads the web's URL. The
    /// new folder's address is the web URL followed directly by folderPath, '/' and name.
    /// </summary>
    public void CreateFolder(string folderPath, string name)
    {
        Folder folder = this.context.Web.GetFolderByServerRelativeUrl(folderPath);
        this.context.Load( folder , 
            p => p.Name , 
            p => p.Properties ,
            p=> p.ServerRelativeUrl );
        this.context.ExecuteQuery();
        this.context.Load(this.context.Web, w => w.Url);
        this.context.ExecuteQuery();
        folder.Folders.Add(context.Web.Url + folderPath + "/" + name);
        folder.Update();

        this.context.ExecuteQuery();
    }
    
    /// <summary>
    /// The document libraries, as folders whose path is of the List type and holds the list id.
    /// </summary>
    public IList<SharePointFolder> GetLists()
    {
        // Each list in the web becomes one folder. Its Id and Path Id are the GUID string, its
        // name is the title, and the CSOM List is kept in SharePointObject.
        ListCollection lists = context.Web.Lists;
        context.Load(lists);
        context.ExecuteQuery();
        List<SharePointFolder> result = new List<SharePointFolder>();
        foreach (List list in lists)
        {
            SharePointFolder folder = new SharePointFolder(list.Title, list.Id.ToString());
            folder.Path = new SharePointPath(SharePointPathType.List, list.Id.ToString(), list.Title);
            folder.SharePointObject = list;
            result.Add(folder);
        }
        return result;
    }

    /// <summary>
    /// Both list helpers spend one round trip finding the root folder's URL, then list that folder.
    /// </summary>
    public IList<IRepositoryFile> GetListFiles(string listId)
    {
        return GetFiles(GetListRootFolder(listId).Id);
    }

    public IList<IRepositoryFolder> GetListFolders(string listId)
    {
        return GetFolders(GetListRootFolder(listId).Id);
    }

    /// <summary>
    /// Loads the file collection in one round trip. It then queues the author and checked-out user
    /// for each file and sends those loads together in a second round trip.
    /// </summary>
    public IList<IRepositoryFile> GetFiles(string folderPath)
    {
        Folder folder = context.Web.GetFolderByServerRelativeUrl(folderPath);
        context.Load(folder.Files);
        context.ExecuteQuery();
        List<IRepositoryFile> result = new List<IRepositoryFile>();
        foreach (File file in folder.Files)
        {
            context.Load(file, f => f.Author, f => f.CheckedOutByUser);
            result.Add(CreateFileWrapper(file));
        }
        context.ExecuteQuery();
        return result;
    }

    public IList<IRepositoryFolder> GetFolders(string folderPath)
    {
        Folder folder = context.Web.GetFolderByServerRelativeUrl(folderPath);
        context.Load(folder.Folders);
        context.ExecuteQuery();
        List<IRepositoryFolder> result = new List<IRepositoryFolder>();
        foreach (Folder subFolder in folder.Folders)
        {
            context.Load(subFolder, f => f.Properties);
            result.Add(CreateFolderWrapper(subFolder));
        }
        context.ExecuteQuery();
        return result;
    }

    /// <summary>
    /// Dates come from the vti_timecreated and vti_timelastmodified properties and stay null when a
    /// key is missing.
    /// </summary>
    private IRepositoryFolder CreateFolderWrapper(Folder folder)
    {
        SharePointFolder folderWrapper = new SharePointFolder(folder.Name, folder.ServerRelativeUrl);
        if (folder.Properties.FieldValues.ContainsKey("vti_timecreated"))
        {
            folderWrapper.CreationDate = (DateTime) folder.Properties["vti_timecreated"];
        }

        if (folder.Properties.FieldValues.ContainsKey("vti_timelastmodified"))
        {
            folderWrapper.ChangeDate =(DateTime)  folder.Properties["vti_timelastmodified"];
        }

        folderWrapper.Path = new SharePointPath(SharePointPathType.Item, folder.ServerRelativeUrl, folder.ServerRelativeUrl);
        folderWrapper.SharePointObject = folder;
        return folderWrapper;
    }

    
    /// <summary>
    /// The author fills both user names. When the file is checked out, the change user becomes
    /// whoever holds the checkout.
    /// </summary>
    private IRepositoryFile CreateFileWrapper(File file)
    {
        SharePointFile fileWrapper = new SharePointFile(file.Name, file.ServerRelativeUrl);
        fileWrapper.CreationUserName = file.Author.Title;
        fileWrapper.ChangeUserName = file.Author.Title;
        fileWrapper.ChangeDate = file.TimeLastModified;
        fileWrapper.CreationDate = file.TimeCreated;
        fileWrapper.SharePointObject = file;
        

        if (file.CheckOutType != CheckOutType.None)
            fileWrapper.ChangeUserName = file.CheckedOutByUser.Title;
        fileWrapper.Length = file.Length;

        return fileWrapper;
    }

    /// <summary>
    /// Uploads under the local file's name without its directory, and the using block closes the
    /// FileStream afterwards.
    /// </summary>
    public void UploadFile(string serverFolderPath, string localFileName)
    {
        using (FileStream fs = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
        {
            FileInfo info = new FileInfo(localFileName);
            UploadStream(serverFolderPath, fs, info.Name);
        }
    }

    /// <summary>
    /// Loads the folder so its stored server-relative URL builds the target. The stream is then
    /// written with overwrite on, replacing any file of that name.
    /// </summary>
    private void UploadStream(string serverFolderPath, Stream stream, string name)
    {
        Folder folder = context.Web.GetFolderByServerRelativeUrl(serverFolderPath);
        context.Load(folder);
        context.ExecuteQuery();

        var filePath = $"{folder.ServerRelativeUrl}/{name}";
        
        File.SaveBinaryDirect(context, filePath, stream, true);
        
    }
    
    /// <summary>
    /// Adds a missing leading '/', so 'Docs/a.txt' is read as '/Docs/a.txt'. The returned stream
    /// belongs to the caller, who must dispose it.
    /// </summary>
    public Stream Load(IRepositoryPath path)
    {
        string serverFilePath = path.Id;
        if (!serverFilePath.StartsWith("/"))
        {
            serverFilePath = "/" + serverFilePath;
        }
        
        File fileToLoad = this.context.Web.GetFileByServerRelativeUrl(serverFilePath);
        this.context.Load(fileToLoad);
        this.context.ExecuteQuery();
        var serverRelativeUrl = fileToLoad.ServerRelativeUrl;
        FileInformation fileInformation = File.OpenBinaryDirect(context, serverRelativeUrl);

        return fileInformation.Stream;
    }  
    
    /// <summary>
    /// Writes into the folder localFilePath under the server file's name, and File.Create replaces
    /// any local file already there.
    /// </summary>
    public void DownloadFile(string serverFilePath, string localFilePath)
    {
        File fileToLoad = this.context.Web.GetFileByServerRelativeUrl(serverFilePath);
        this.context.Load(fileToLoad);
        this.context.ExecuteQuery();
        var serverRelativeUrl = fileToLoad.ServerRelativeUrl;
        FileInformation fileInformation = File.OpenBinaryDirect(context,  serverRelativeUrl);
        //save the file
        using (var fileStream = System.IO.File.Create(System.IO.Path.Combine(localFilePath, fileToLoad.Name)))
        {
            fileInformation.Stream.CopyTo(fileStream);
        }
    }

    public void Dispose()
    {
        context.Dispose();
    }
}
}
