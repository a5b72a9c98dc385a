// Stand-in for Microsoft.SharePoint.Client (not served): a site is a local folder, its document
// libraries are the folder's subfolders, and server-relative URLs are paths below that folder.
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// The site. Its URL names the local folder that stands for it, as a path or a file:// URI.
    /// Every change is made at once; ExecuteQuery and Load have nothing left to do.
    /// </summary>
    public class ClientContext : IDisposable
    {
        public ClientContext(string webFullUrl)
        {
            if (string.IsNullOrWhiteSpace(webFullUrl))
                throw new ArgumentException("The site URL names no folder.", nameof(webFullUrl));
            string root = Uri.TryCreate(webFullUrl, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : webFullUrl;
            if (!Directory.Exists(root))
                throw new DirectoryNotFoundException("The SharePoint folder " + root + " does not exist.");
            RootPath = Path.GetFullPath(root);
            Web = new Web(this, webFullUrl);
        }

        internal string RootPath { get; }

        public Web Web { get; }

        public ICredentials Credentials { get; set; }

        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals)
        {
        }

        public void ExecuteQuery()
        {
        }

        /// <summary>
        /// The local path of a server-relative URL such as "/Documents/a.simp"; a URL that leads
        /// out of the site's folder is refused.
        /// </summary>
        internal string GetLocalPath(string serverRelativeUrl)
        {
            string relative = (serverRelativeUrl ?? "").Replace('\\', '/').Trim('/');
            string full = Path.GetFullPath(Path.Combine(RootPath, relative.Replace('/', Path.DirectorySeparatorChar)));
            if (!full.StartsWith(RootPath, StringComparison.Ordinal))
                throw new ServerException("The URL " + serverRelativeUrl + " is outside the site.");
            return full;
        }

        internal static string Combine(string folderUrl, string name)
        {
            return folderUrl.TrimEnd('/') + "/" + name;
        }

        public void Dispose()
        {
        }
    }

    public class ServerException : Exception
    {
        public ServerException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Sign-in stand-in: the local folder asks for no credentials, so they are only kept.
    /// </summary>
    public class SharePointOnlineCredentials : ICredentials
    {
        public SharePointOnlineCredentials(string username, System.Security.SecureString password)
        {
            UserName = username;
        }

        public string UserName { get; }

        public NetworkCredential GetCredential(Uri uri, string authType)
        {
            return new NetworkCredential(UserName, "");
        }
    }

    public enum MoveOperations
    {
        None = 0,
        Overwrite = 1
    }

    public enum CheckOutType
    {
        Online = 0,
        Offline = 1,
        None = 2
    }

    public class User
    {
        public string Title { get; set; }
    }

    public class FileInformation
    {
        public FileInformation(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }
    }
}
