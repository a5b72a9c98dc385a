// Stand-in for Microsoft.SharePoint.Client (not served): folders and files of the local folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    public class Folder
    {
        private readonly ClientContext context;

        internal Folder(ClientContext context, string serverRelativeUrl)
        {
            this.context = context;
            ServerRelativeUrl = "/" + (serverRelativeUrl ?? "").Replace('\\', '/').Trim('/');
        }

        internal string LocalPath => context.GetLocalPath(ServerRelativeUrl);

        public string ServerRelativeUrl { get; private set; }

        public string Name => ServerRelativeUrl == "/" ? "" : ServerRelativeUrl.Substring(ServerRelativeUrl.LastIndexOf('/') + 1);

        public Folder ParentFolder
        {
            get
            {
                int slash = ServerRelativeUrl.LastIndexOf('/');
                return new Folder(context, slash <= 0 ? "/" : ServerRelativeUrl.Substring(0, slash));
            }
        }

        /// <summary>
        /// The folder's times, under the names the server gives them.
        /// </summary>
        public PropertyValues Properties
        {
            get
            {
                var values = new PropertyValues();
                if (Directory.Exists(LocalPath))
                {
                    values.FieldValues["vti_timecreated"] = Directory.GetCreationTime(LocalPath);
                    values.FieldValues["vti_timelastmodified"] = Directory.GetLastWriteTime(LocalPath);
                }
                return values;
            }
        }

        public FolderCollection Folders => new FolderCollection(context, this);

        public IEnumerable<File> Files => Directory.Exists(LocalPath)
            ? Directory.GetFiles(LocalPath).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new File(context, ClientContext.Combine(ServerRelativeUrl, Path.GetFileName(f))))
            : throw new ServerException("The folder " + ServerRelativeUrl + " does not exist.");

        public ListItem ListItemAllFields => new ListItem(this);

        public void Update()
        {
        }

        public void DeleteObject()
        {
            Directory.Delete(LocalPath, true);
        }

        /// <summary>
        /// Renames the folder in place; ListItem.Update calls it for FileLeafRef.
        /// </summary>
        internal void Rename(string newName)
        {
            string target = Path.Combine(Path.GetDirectoryName(LocalPath), newName);
            Directory.Move(LocalPath, target);
            ServerRelativeUrl = ClientContext.Combine(ParentFolder.ServerRelativeUrl, newName);
        }
    }

    public class FolderCollection : IEnumerable<Folder>
    {
        private readonly ClientContext context;
        private readonly Folder parent;

        internal FolderCollection(ClientContext context, Folder parent)
        {
            this.context = context;
            this.parent = parent;
        }

        /// <summary>
        /// Creates a folder; the URL may be absolute (starting with the site URL) or
        /// server-relative.
        /// </summary>
        public Folder Add(string url)
        {
            if (url.StartsWith(context.Web.Url, StringComparison.Ordinal))
                url = url.Substring(context.Web.Url.Length);
            Folder folder = new Folder(context, url);
            Directory.CreateDirectory(folder.LocalPath);
            return folder;
        }

        public IEnumerator<Folder> GetEnumerator()
        {
            if (!Directory.Exists(parent.LocalPath))
                throw new ServerException("The folder " + parent.ServerRelativeUrl + " does not exist.");
            return Directory.GetDirectories(parent.LocalPath).OrderBy(d => d, StringComparer.OrdinalIgnoreCase)
                .Select(d => new Folder(context, ClientContext.Combine(parent.ServerRelativeUrl, Path.GetFileName(d)))).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PropertyValues
    {
        public Dictionary<string, object> FieldValues { get; } = new Dictionary<string, object>();

        public object this[string fieldName] => FieldValues[fieldName];
    }

    /// <summary>
    /// The list item of a folder: setting FileLeafRef and calling Update renames the folder.
    /// </summary>
    public class ListItem
    {
        private readonly Folder folder;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal ListItem(Folder folder)
        {
            this.folder = folder;
        }

        public object this[string fieldName]
        {
            get => values.TryGetValue(fieldName, out object value) ? value : null;
            set => values[fieldName] = value;
        }

        public void Update()
        {
            if (values.TryGetValue("FileLeafRef", out object name) && name is string newName && newName != folder.Name)
                folder.Rename(newName);
        }
    }

    public class File
    {
        private readonly ClientContext context;

        internal File(ClientContext context, string serverRelativeUrl)
        {
            this.context = context;
            ServerRelativeUrl = "/" + (serverRelativeUrl ?? "").Replace('\\', '/').Trim('/');
        }

        private string LocalPath => context.GetLocalPath(ServerRelativeUrl);

        private FileInfo Info
        {
            get
            {
                var info = new FileInfo(LocalPath);
                if (!info.Exists)
                    throw new ServerException("The file " + ServerRelativeUrl + " does not exist.");
                return info;
            }
        }

        public string ServerRelativeUrl { get; private set; }

        public string Name => Path.GetFileName(ServerRelativeUrl);

        public long Length => Info.Length;

        public DateTime TimeCreated => Info.CreationTime;

        public DateTime TimeLastModified => Info.LastWriteTime;

        /// <summary>
        /// A local folder keeps no authors: the user this runs as stands for them.
        /// </summary>
        public User Author => new User { Title = Environment.UserName };

        public User CheckedOutByUser => new User { Title = Environment.UserName };

        public CheckOutType CheckOutType => CheckOutType.None;

        public void MoveTo(string newUrl, MoveOperations flags)
        {
            string target = context.GetLocalPath(newUrl);
            if (System.IO.File.Exists(target))
            {
                if (flags != MoveOperations.Overwrite)
                    throw new ServerException("A file named " + newUrl + " already exists.");
                System.IO.File.Delete(target);
            }
            System.IO.File.Move(Info.FullName, target);
            ServerRelativeUrl = new File(context, newUrl).ServerRelativeUrl;
        }

        public void DeleteObject()
        {
            Info.Delete();
        }

        public static void SaveBinaryDirect(ClientContext context, string serverRelativeUrl, Stream stream, bool overwriteIfExists)
        {
            string path = context.GetLocalPath(serverRelativeUrl);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                throw new ServerException("The folder of " + serverRelativeUrl + " does not exist.");
            using (var target = new FileStream(path, overwriteIfExists ? FileMode.Create : FileMode.CreateNew))
                stream.CopyTo(target);
        }

        public static FileInformation OpenBinaryDirect(ClientContext context, string serverRelativeUrl)
        {
            return new FileInformation(new FileStream(new File(context, serverRelativeUrl).Info.FullName, FileMode.Open, FileAccess.Read));
        }
    }
}
