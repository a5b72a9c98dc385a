using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The part of the project tree that a documentation is generated for: the items checked in a
    /// project tree picker, each with its position in the tree's order.
    /// </summary>
    public class AdjustedProjectTree
    {
        public Dictionary<IIdentifiableProjectItem, int> AllItems { get; } = new Dictionary<IIdentifiableProjectItem, int>();

        /// <summary>The items in the tree's order.</summary>
        public List<IIdentifiableProjectItem> GetItems()
        {
            return AllItems.OrderBy(x => x.Value).Select(x => x.Key).ToList();
        }

        public bool Contains(IIdentifiableProjectItem item)
        {
            return item != null && AllItems.ContainsKey(item);
        }

        /// <summary>
        /// Adds the folders that hold the items (and the folders that hold those), so the tree
        /// stays connected when only items inside a folder were checked; each folder comes after
        /// the items already there.
        /// </summary>
        public void AddParentFolders()
        {
            foreach (IIdentifiableProjectItem item in GetItems())
            {
                for (Folder folder = GetFolder(item); folder != null; folder = folder.ParentFolder)
                {
                    if (!AllItems.ContainsKey(folder))
                        AllItems.Add(folder, AllItems.Count);
                }
            }
        }

        private static Folder GetFolder(IIdentifiableProjectItem item)
        {
            switch (item)
            {
                case Folder folder:
                    return folder.ParentFolder;
                case Diagram diagram:
                    return diagram.GetOwningFolder();
                case IModelElement element:
                    return element.Repository as Folder;
                default:
                    return null;
            }
        }
    }
}
