namespace ElleRen.Dialogs.Importing.Common
{
    using ElleRen.Svg;
    using GarreTix.Common.Utils;
    using GarreTix.Controls.FastTree;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Provides extension methods for easy manipulation of file trees.
    /// </summary>
    public static class FileTreeExtensions
    {
        /// <summary>
        /// Adds a file hierarchy to the treeControl.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="hierarchy">The hierarchy.</param>
        /// <returns>List of the <see cref="FastTreeNode"/> created.</returns>
        public static List<FastTreeNode> AddFileHierarchy(this FastTree treeControl,
            Hierarchy<string> hierarchy)
        {
            // Root item
            var returnAdded = new List<FastTreeNode>();
            // The root value of the hierarchy gets no node; its nested items become top-level
            // nodes. UpdateContent runs once, after the recursion, so the helper must not call it.
            returnAdded.AddRange(
                AddFileHierarchy(treeControl, null, hierarchy));

            treeControl.UpdateContent();

            return returnAdded;
        }

        /// <summary>
        /// Adds a file hierarchy recursively.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="hierarchy">The hierarchy.</param>
        /// <returns>List of the <see cref="FastTreeNode"/> created.</returns>
        private static List<FastTreeNode> AddFileHierarchy(FastTree treeControl,
            FastTreeNode parentNode, Hierarchy<string> hierarchy)
        {
            var returnAdded = new List<FastTreeNode>();

            // Ordering by false before true puts items with children first and leaves after them.
            // OrderBy is stable, so each group keeps its input order.
            foreach (var item in hierarchy.NestedItems.OrderBy(x => x.NestedItems.Count == 0))
            {
                // A leaf that is not an existing file, such as an empty directory or a missing
                // path, becomes a folder node. It is therefore never returned as a selected file.
                if (item.NestedItems.Count == 0 && File.Exists(item.Value))
                {
                    var node = new FastTreeNode(Path.GetFileName(item.Value))
                    {
                        Tag = new FileItem(item.Value),
                        IsChecked = true
                    };
                    node.ImageKey = "file";

                    if (parentNode == null)
                        treeControl.AddNode(node);
                    else
                        parentNode.AddNode(node);

                    returnAdded.Add(node);
                }
                else
                {
                    var node = new FastTreeNode(Path.GetFileName(item.Value))
                    {
                        Tag = new DirectoryItem(item.Value),
                        IsChecked = true
                    };
                    node.ImageKey = "folder";

                    if (parentNode == null)
                        treeControl.AddNode(node);
                    else
                        parentNode.AddNode(node);

                    returnAdded.Add(node);

                    // The folder node is attached before its children are added beneath it.
                    returnAdded.AddRange(
                        AddFileHierarchy(treeControl, node, item));
                }
            }

            return returnAdded;
        }

        /// <summary>
        /// Adds the files.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="files">The files.</param>
        /// <returns>List of the <see cref="FastTreeNode"/> created.</returns>
        public static List<FastTreeNode> AddFiles(this FastTree treeControl,
            string[] files)
        {
            var returnAdded = new List<FastTreeNode>();

            foreach (var file in files)
            {
                // No folder structure and no duplicate check: every path becomes its own top-level
                // node.
                var node = treeControl.AddNode(new FastTreeNode(Path.GetFileName(file))
                {
                    ImageKey = "file",
                    Tag = new FileItem(file),
                    IsChecked = true
                });

                returnAdded.Add(node);
            }

            treeControl.UpdateContent();
            return returnAdded;
        }

        /// <summary>
        /// Adds the folders and files.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="path">The path.</param>
        /// <param name="patterns">The patterns.</param>
        /// <returns>List of the <see cref="FastTreeNode"/> created.</returns>
        public static List<FastTreeNode> AddFoldersAndFiles(this FastTree treeControl,
            string path, string[] patterns)
        {
            var returnAdded = new List<FastTreeNode>();

            // The chosen folder itself gets no node. Its contents become top-level nodes.
            returnAdded.AddRange(
                AddFoldersAndFiles(treeControl, null, path, patterns));

            treeControl.UpdateContent();

            return returnAdded;
        }

        /// <summary>
        /// Adds the folders and files recursively.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="path">The path.</param>
        /// <param name="patterns">The patterns.</param>
        /// <returns>List of the <see cref="FastTreeNode"/> created.</returns>
        private static List<FastTreeNode> AddFoldersAndFiles(FastTree treeControl,
            FastTreeNode parentNode, string path, string[] patterns)
        {
            var returnAdded = new List<FastTreeNode>();
            // If a folder cannot be read, the exception leaves the whole add. Nodes already
            // attached remain, and UpdateContent is not called.
            string[] directories = Directory.GetDirectories(path);
            foreach (string directory in directories)
            {
                var node = new FastTreeNode(Path.GetFileName(directory))
                {
                    Tag = new DirectoryItem(directory),
                    IsChecked = true
                };
                node.ImageKey = "folder";

                // Subfolders are scanned before their node is attached, so a folder with no
                // matching file anywhere below it is left out.
                var added = AddFoldersAndFiles(treeControl, node, directory, patterns);
                returnAdded.AddRange(added);
                if (added.Count > 0)
                {
                    if (parentNode == null)
                        treeControl.AddNode(node);
                    else
                        parentNode.AddNode(node);

                    // Because of this order, the returned list holds a folder's descendants before
                    // the folder node itself.
                    returnAdded.Add(node);
                }
            }

            // Matches files in this folder only; subfolders were handled above, which puts folders
            // ahead of files.
            string[] files = IOUtils.GetFiles(path, SearchOption.TopDirectoryOnly, patterns);
            foreach (string file in files)
            {
                var node = new FastTreeNode(Path.GetFileName(file))
                {
                    Tag = new FileItem(file),
                    IsChecked = true
                };
                node.ImageKey = "file";

                if (parentNode == null)
                    treeControl.AddNode(node);
                else
                    parentNode.AddNode(node);

                returnAdded.Add(node);
            }

            return returnAdded;
        }

        /// <summary>
        /// Gets the selected file names.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <returns>An <see cref="array"/> of selected file names which should be imported.</returns>
        public static string[] GetSelectedFileNames(this FastTree treeControl)
        {
            var returnFileNames = new List<string>();

            var nodes = treeControl.GetAllNodes();
            foreach (var node in nodes)
            {
                // Folder check states are not consulted. Only a node's own check and a FileItem
                // tag decide.
                if (node.IsChecked)
                {
                    var fileItem = node.Tag as FileItem;
                    if (fileItem != null)
                    {
                        returnFileNames.Add(fileItem.Name);
                    }
                }
            }

            return returnFileNames.ToArray();
        }

        /// <summary>
        /// Gets the selected file items.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <returns>A <see cref="FileItem"/> array to import.</returns>
        public static FileItem[] GetSelectedFiles(this FastTree treeControl)
        {
            // Same rule as GetSelectedFileNames, but it returns the items instead of their paths.
            var returnFiles = new List<FileItem>();

            var nodes = treeControl.GetAllNodes();
            foreach (var node in nodes)
            {
                if (node.IsChecked)
                {
                    var fileItem = node.Tag as FileItem;
                    if (fileItem != null)
                    {
                        returnFiles.Add(fileItem);
                    }
                }
            }

            return returnFiles.ToArray();
        }
    }
}
