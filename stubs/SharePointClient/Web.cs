// Stand-in for Microsoft.SharePoint.Client (not served): the site and its document libraries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.SharePoint.Client
{
    public class Web
    {
        private readonly ClientContext context;

        internal Web(ClientContext context, string url)
        {
            this.context = context;
            Url = url;
            Lists = new ListCollection(context);
        }

        public string Url { get; }

        public ListCollection Lists { get; }

        public File GetFileByServerRelativeUrl(string serverRelativeUrl)
        {
            return new File(context, serverRelativeUrl);
        }

        public Folder GetFolderByServerRelativeUrl(string serverRelativeUrl)
        {
            return new Folder(context, serverRelativeUrl);
        }
    }

    /// <summary>
    /// The document libraries: one for each folder directly in the site's folder.
    /// </summary>
    public class ListCollection : IEnumerable<List>
    {
        private readonly ClientContext context;

        internal ListCollection(ClientContext context)
        {
            this.context = context;
        }

        public List GetById(Guid id)
        {
            List list = this.FirstOrDefault(l => l.Id == id);
            if (list == null)
                throw new ServerException("No list has the id " + id + ".");
            return list;
        }

        public IEnumerator<List> GetEnumerator()
        {
            return Directory.GetDirectories(context.RootPath).OrderBy(d => d, StringComparer.OrdinalIgnoreCase)
                .Select(d => new List(context, Path.GetFileName(d))).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class List
    {
        internal List(ClientContext context, string title)
        {
            Title = title;
            // The id stays the same for the same folder name, as a library's id does.
            using (MD5 md5 = MD5.Create())
                Id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(title)));
            RootFolder = new Folder(context, "/" + title);
        }

        public Guid Id { get; }

        public string Title { get; }

        public Folder RootFolder { get; }
    }
}
