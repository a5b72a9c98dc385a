/*
 * Declares a disposable contract for browsing a repository tree. It lists files, folders or both,
 * either at the root or under a path, and takes a filter for files and items. It also renames,
 * deletes, creates folders, and moves content in and out as streams.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ThirdPartyRepositoryBrowser.Core
{
    public interface IRepositoryBrowser : IDisposable
    {
        RepositoryConfiguration Configuration { get; set; }

        void Initialize();

        IList<IRepositoryFile> GetRootFiles();
        IList<IRepositoryFolder> GetRootFolders();
        IList<IRepositoryItem> GetRootItems();

        IList<IRepositoryFile> GetFiles(IRepositoryPath path, string filter);
        IList<IRepositoryFolder> GetFolders(IRepositoryPath path);
        IList<IRepositoryItem> GetItems(IRepositoryPath path, string filter);

        IRepositoryPath GetParentFolder(IRepositoryPath path);

        bool Rename(IRepositoryItem item, string newName);
        bool Delete(IRepositoryItem item);
        bool Delete(IRepositoryPath item);
        bool Save(IRepositoryPath path, string name, Stream data);
        Stream Load(IRepositoryPath path);

        void CreateFolder(IRepositoryPath currentPath, string name);

        /// <summary>
        /// These overloads build paths: one joins several path values, and the other appends a
        /// single name; GetPath turns a string into a path.
        /// </summary>
        IRepositoryPath CombinePath(params IRepositoryPath[] paths);
        IRepositoryPath CombinePath(IRepositoryPath path, string name);
        IRepositoryPath GetPath(string path);

        void Save(IRepositoryPath repositoryPath, Stream dataStream);
    }
}
