/*
 * Rebuilds a TreeView as one project root node with a flat child node for each project item. Each
 * child shows the item name with its element type, carries the item in Tag and uses the item's
 * runtime type name as its image key.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.FormLayoutCreators.Strategies
{
    class OldAllEntitiesProjectTreeStrategy : IProjectTreeStrategy
    {
        public TreeView TreeView { get; private set; }

        public ProjectTreeOrderType OrderType { get; set; }

        public OldAllEntitiesProjectTreeStrategy(TreeView treeView)
        {
            TreeView = treeView;
        }

        public void FillTreeView(Project project)
        {
            // Clearing first means each call replaces the tree instead of appending a second copy.
            TreeView.Nodes.Clear();

            TreeNode projectNode = new TreeNode(project.Name + " (Project)");
            projectNode.ImageKey = "project";

            TreeView.Nodes.Add(projectNode);

            for (int i = 0; i < project.Items.Count; i++)
            {
                AbstractDiagramItem item = project.Items[i];
                String elementType = "";
                elementType = "" + (" (" + MetaModel.Instance.GetElemenType(item) + ")");

                TreeNode newTreeNode = new TreeNode(item.Name + elementType);
                newTreeNode.Tag = item;

                // Uses the class name, so the TreeView's images must be keyed by item type names.
                newTreeNode.ImageKey = item.GetType().Name;

                projectNode.Nodes.Add(newTreeNode);
            }
        }

        public void UpdateTreeView(Project project)
        {
            // Updating does a full rebuild rather than changing individual nodes.
            FillTreeView(project);
        }
    }
}
