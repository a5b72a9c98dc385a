/*
 * Fills a FastTree with checkable file and folder nodes from one of three sources: a prebuilt
 * Hierarchy of paths, a flat list of paths, or a recursive scan of a directory. It can later read
 * back the paths of the checked file nodes. Each node's Tag holds a FileItem or DirectoryItem
 * carrying the full path, and GetSelectedFiles relies on that Tag type to tell files from folders.
 * The public builders add nodes through private recursive helpers and call UpdateContent once at
 * the end, so the tree is refreshed only after the whole structure is in place.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls.FastTree;
using System.IO;
using System.Linq;

namespace ElleRen.Dialogs.Importing.Common
{
    public static class FileTreeExtensions
    {

        public static void AddFileHierarchy(this FastTree treeControl, Hierarchy<string> hierarchy)
        {
            // A null parent makes the top-level entries go straight into the control instead of
            // under a node.
            AddFileHierarchy(treeControl, null, hierarchy);
            treeControl.UpdateContent();
        }

        private static void AddFileHierarchy(FastTree treeControl, FastTreeNode parentNode, Hierarchy<string> hierarchy)
        {
            // OrderBy on a bool puts false before true, so entries with nested items come before
            // leaves; the sort is stable, so each group keeps its original order.
            foreach (Hierarchy<string> fileHierarchy in hierarchy.NestedItems.OrderBy(x => x.NestedItems.Count == 0))
            {
                // Only a leaf whose path exists on disk becomes a file node; any other entry,
                // including a leaf naming a missing file, falls to the folder branch and gets no
                // children.
                if (fileHierarchy.NestedItems.Count == 0 && File.Exists(fileHierarchy.Value))
                {
                    FastTreeNode fileNode = new FastTreeNode(Path.GetFileName(fileHierarchy.Value));
                    fileNode.Tag = new FileItem(fileHierarchy.Value);
                    fileNode.ImageKey = "file";
                    fileNode.IsChecked = true;

                    if (parentNode == null)
                        treeControl.AddNode(fileNode);
                    else
                        parentNode.AddNode(fileNode);
                }
                else
                {
                    FastTreeNode directoryNode = new FastTreeNode(Path.GetFileName(fileHierarchy.Value));
                    directoryNode.Tag = new DirectoryItem(fileHierarchy.Value);
                    directoryNode.ImageKey = "folder";
                    directoryNode.IsChecked = true;

                    if (parentNode == null)
                        treeControl.AddNode(directoryNode);
                    else
                        parentNode.AddNode(directoryNode);

                    // Add the sub files
                    AddFileHierarchy(treeControl, directoryNode, fileHierarchy);
                }
            }
        }


        public static void AddFiles(this FastTree treeControl, string[] files)
        {
            foreach (string file in files)
            {
                FastTreeNode fileNode = new FastTreeNode(Path.GetFileName(file));
                fileNode.ImageKey = "file";
                fileNode.Tag = new FileItem(file);
                fileNode.IsChecked = true;

                treeControl.AddNode(fileNode);
            }
            // Refresh the tree
            treeControl.UpdateContent();
        }

       
        public static void AddFoldersAndFiles(this FastTree treeControl, string path, string[] patterns)
        {
            AddFoldersAndFiles(treeControl, null, path, patterns);

            treeControl.UpdateContent();
        }

        /// <summary>
        /// Returns how many files were added in path and in the subfolders that were kept; folders
        /// themselves are not counted. A folder's children are built before the folder is attached,
        /// and a folder whose count is zero is dropped, so branches without files never appear.
        /// Example: a root holding one file, subfolder A with two files and subfolder B with none
        /// returns 3, and B is not added.
        /// </summary>
        private static int AddFoldersAndFiles(FastTree treeControl, FastTreeNode parentNode, string path, string[] patterns)
        {
            string[] folders = Directory.GetDirectories(path);
            int foldersAndFilesWithoutDirFound = 0;
            foreach (string folder in folders)
            {
                FastTreeNode directoryNode = new FastTreeNode(Path.GetFileName(folder));
                directoryNode.ImageKey = "folder";
                directoryNode.Tag = new DirectoryItem(folder);
                directoryNode.IsChecked = true;

                int foldersAndFilesFound = AddFoldersAndFiles(treeControl, directoryNode, folder, patterns);
                if (foldersAndFilesFound > 0)
                {
                    if (parentNode == null)
                        treeControl.AddNode(directoryNode);
                    else
                        parentNode.AddNode(directoryNode);

                    foldersAndFilesWithoutDirFound += foldersAndFilesFound;
                }
            }

            // Only this level is read here, since the loop above already recursed into every
            // subfolder.
            string[] files = IOUtils.GetFiles(path, SearchOption.TopDirectoryOnly, patterns);

            // Add the files
            foreach (string file in files)
            {
                FastTreeNode fileNode = new FastTreeNode(Path.GetFileName(file));
                fileNode.ImageKey = "file";
                fileNode.Tag = new FileItem(file);
                fileNode.IsChecked = true;

                if (parentNode == null)
                    treeControl.AddNode(fileNode);
                else
                    parentNode.AddNode(fileNode);
            }
            return foldersAndFilesWithoutDirFound + files.Length;
        }

        public static string[] GetSelectedFiles(this FastTree treeControl)
        {
            FastTreeNodeCollection nodes = treeControl.GetAllNodes();

            var selectedFiles = new System.Collections.Generic.List<string>();

            // Checked nodes tagged with DirectoryItem are skipped, so only paths of checked file
            // nodes are returned; with none checked the result is an empty array.
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    if (node.Tag is FileItem)
                        selectedFiles.Add((node.Tag as FileItem).Name);                    
                }
            }

            return selectedFiles.ToArray();
        }

    }

    public class DirectoryItem : IOItem
    {
        public DirectoryItem(string name)
            : base(name)
        { }
    }

    public class FileItem : IOItem
    {
        public FileItem(string name)
            : base(name)
        { }
    }

    /// <summary>
    /// Common base whose concrete type marks a node as file or folder; the name is set once in the
    /// constructor and exposed read-only.
    /// </summary>
    public abstract class IOItem
    {
        private string name;

        public string Name { get { return name; } }

        public IOItem(string name)
        {
            this.name = name;
        }
    }
}
