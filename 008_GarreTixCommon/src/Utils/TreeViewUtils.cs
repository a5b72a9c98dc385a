/*
 * Extension helpers for WinForms TreeView. They capture each node's expanded state as a
 * Tree<NodeExpansionState> keyed by the node's Tag and reapply it after the tree is rebuilt. They
 * also check, uncheck, invert or collect checkbox states recursively. When restoring, each node is
 * matched to its saved state by Tag, first at the same position and then by a scan, and the
 * recursion follows the matched saved subtree.
 */
using System.Windows.Forms;

namespace GarreTix.Common.Utils;

public static class TreeViewUtils
{
    /// <summary>
    /// The returned root holds a null value, and its children mirror the TreeView's top-level nodes
    /// in order.
    /// </summary>
    public static Tree<NodeExpansionState> GetExpansionState(this TreeView treeView)
    {
        var result = new Tree<NodeExpansionState>(null);

        foreach (TreeNode node in treeView.Nodes)
        {
            // Top-level tags are cast to string, so a top-level node with a Tag of any other type
            // throws here. Deeper levels store the Tag unconverted.
            var resultNode = new Tree<NodeExpansionState>(new NodeExpansionState((string)node.Tag, node.IsExpanded));
            FillExpansionStateForNode(node, resultNode);
            result.Nodes.Add(resultNode);
        }

        return result;
    }

    private static void FillExpansionStateForNode(TreeNode parentNode, Tree<NodeExpansionState> result)
    {
        foreach (TreeNode node in parentNode.Nodes)
        {
            var resultNode = new Tree<NodeExpansionState>(new NodeExpansionState(node.Tag, node.IsExpanded));
            FillExpansionStateForNode(node, resultNode);
            result.Nodes.Add(resultNode);
        }
    }

    /// <summary>
    /// Top-level nodes with no matching saved state are expanded. Nested nodes with no match are
    /// collapsed by ContinueExpansion.
    /// </summary>
    public static void SetExpansionState(this TreeView treeView, Tree<NodeExpansionState> savedState)
    {
        for (int i = 0; i < treeView.Nodes.Count; i++)
        {
            var node = treeView.Nodes[i];
            int index = GetStateIndex(node, savedState, i);
            // The index check must come first, because a -1 index cannot be used to read
            // savedState.Nodes.
            if (index == -1 || savedState.Nodes[index].Value.IsExpanded)
            {
                node.Expand();
            }
            else
            {
                node.Collapse();
            }

            if (index != -1)
            {
                ContinueExpansion(node, savedState.Nodes[index]);
            }
        }
    }

    /// <summary>
    /// Finds the saved entry for a node at one level. It returns -1 when that level has no saved
    /// entries or when a tagged node matches none of them. A node with a null Tag gets its own
    /// position, which may lie past the end of the list.
    /// </summary>
    private static int GetStateIndex(TreeNode node, Tree<NodeExpansionState> savedState, int tryIndexFirst)
    {
        if (savedState.Nodes.Count == 0)
        {
            return -1;
        }

        object? value = node.Tag;

        if (value != null)
        {
            // Fast path for an unchanged tree: the saved entry at the same position is tried
            // before the full scan.
            if (tryIndexFirst < savedState.Nodes.Count && value.Equals(savedState.Nodes[tryIndexFirst].Value.Id))
            {
                return tryIndexFirst;
            }

            for (int i = 0; i < savedState.Nodes.Count; i++)
            {
                if (value.Equals(savedState.Nodes[i].Value.Id))
                {
                    return i;
                }
            }

            return -1;
        }

        // Untagged nodes cannot be matched by Id, so they fall back to position alone.
        return tryIndexFirst;
    }

    private static void ContinueExpansion(TreeNode parent, Tree<NodeExpansionState> savedState)
    {
        for (int i = 0; i < parent.Nodes.Count; i++)
        {
            var node = parent.Nodes[i];
            int index = GetStateIndex(node, savedState, i);
            // Bounds are rechecked here because a positional index for an untagged node may exceed
            // the number of saved entries.
            if (index >= 0 && index < savedState.Nodes.Count && savedState.Nodes[index].Value.IsExpanded)
            {
                node.Expand();
            }
            else
            {
                node.Collapse();
            }

            if (index >= 0 && index < savedState.Nodes.Count)
            {
                ContinueExpansion(node, savedState.Nodes[index]);
            }
        }
    }

    /// <summary>
    /// Sets every descendant of treeNode, at any depth, but leaves treeNode's own Checked
    /// unchanged.
    /// </summary>
    public static void SetNestedCheckBoxes(this TreeNode treeNode, bool value)
    {
        foreach (TreeNode node in treeNode.Nodes)
        {
            node.Checked = value;

            if (node.Nodes.Count > 0)
            {
                SetNestedCheckBoxes(node, value);
            }
        }
    }

    /// <summary>
    /// Collects the tags of checked nodes in depth-first pre-order, so a parent's tag comes before
    /// its children's tags. A checked node with a null Tag adds a null entry.
    /// </summary>
    public static List<object> GetSelectedItems(TreeNodeCollection treeNodes)
    {
        var result = new List<object>();
        foreach (TreeNode node in treeNodes)
        {
            if (node.Checked)
            {
                result.Add(node.Tag);
            }

            if (node.Nodes.Count > 0)
            {
                var items = GetSelectedItems(node.Nodes);
                result.AddRange(items);
            }
        }

        return result;
    }

    /// <summary>
    /// Each node flips once: its children are inverted before the node itself.
    /// </summary>
    public static void InvertCheckBoxes(TreeNodeCollection treeNodes)
    {
        foreach (TreeNode node in treeNodes)
        {
            if (node.Nodes.Count > 0)
            {
                InvertCheckBoxes(node.Nodes);
            }

            node.Checked = !node.Checked;
        }
    }

    public static void UncheckAllCheckBoxes(TreeNodeCollection treeNodes)
    {
        foreach (TreeNode node in treeNodes)
        {
            node.Checked = false;

            if (node.Nodes.Count > 0)
            {
                UncheckAllCheckBoxes(node.Nodes);
            }
        }
    }

    public static void CheckAllCheckBoxes(TreeNodeCollection treeNodes)
    {
        foreach (TreeNode node in treeNodes)
        {
            node.Checked = true;

            if (node.Nodes.Count > 0)
            {
                CheckAllCheckBoxes(node.Nodes);
            }
        }
    }

    /// <summary>
    /// Only ever checks nodes; it never unchecks them, so earlier checks stay in place. Tags are
    /// matched with Contains, which uses default equality.
    /// </summary>
    public static void SetCheckBoxesByTags(TreeNodeCollection treeNodes, object[] values)
    {
        foreach (TreeNode node in treeNodes)
        {
            if (node.Tag != null && values.Contains(node.Tag))
            {
                node.Checked = true;
            }

            if (node.Nodes.Count > 0)
            {
                SetCheckBoxesByTags(node.Nodes, values);
            }
        }
    }
}
