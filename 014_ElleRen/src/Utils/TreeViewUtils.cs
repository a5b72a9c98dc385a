/*
 * Saves which nodes of a WinForms TreeView are expanded into a Tree of NodeExpansionState values
 * that mirrors the node hierarchy, recording each node's Tag as its id, and later reapplies that
 * state. Restoring pairs each node with the saved entry at the same position if the Tags agree,
 * otherwise with the sibling entry whose id equals the Tag. It then recurses into the children of
 * matched nodes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Utils
{
    public static class TreeViewUtils
    {
        public static Tree<NodeExpansionState> GetExpansionState(this TreeView treeView)
        {
            // The root carries no value, matching the TreeView, whose top level is a node
            // collection without a node of its own.
            Tree<NodeExpansionState> result = new Tree<NodeExpansionState>(null);
            foreach (TreeNode subNode in treeView.Nodes)
            {
                // Top-level Tags are cast to string, so a Tag of any other type throws
                // InvalidCastException; deeper levels store the Tag as it is.
                Tree<NodeExpansionState> newN = new Tree<NodeExpansionState>(new NodeExpansionState((string)subNode.Tag, subNode.IsExpanded));
                FillExpansionStateForNode(subNode, newN);
                result.Nodes.Add(newN);
            }
            return result;
        }

        private static void FillExpansionStateForNode(TreeNode parentNode, Tree<NodeExpansionState> result)
        {
            foreach (TreeNode node in parentNode.Nodes)
            {
                Tree<NodeExpansionState> newN = new Tree<NodeExpansionState>(new NodeExpansionState(node.Tag, node.IsExpanded));
                FillExpansionStateForNode(node, newN);
                result.Nodes.Add(newN);
            }
        }

        public static void SetExpansionState(this TreeView treeView, Tree<NodeExpansionState> savedState)
        {
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                TreeNode node = treeView.Nodes[i];
                int stateIndex = GetStateIndex(node, savedState, i);

                // A top-level node with no saved entry is expanded, whereas ContinueExpansion
                // collapses deeper nodes that have no match.
                if (stateIndex == -1 || savedState.Nodes[stateIndex].Value.IsExpanded)
                {
                    node.Expand();
                }
                else
                {
                    node.Collapse();
                }

                if (stateIndex != -1)
                {
                    ContinueExpansion(node, savedState.Nodes[stateIndex]);
                }
            }
        }

        /// <summary>
        /// Returns -1 when nothing was saved. With a Tag, the entry at the same position wins if
        /// its id equals the Tag; otherwise the first equal id is searched for: Tag B at position 0
        /// with saved ids A, B, C gives 1. A null Tag gets the position back without a range check,
        /// which is why ContinueExpansion checks the range.
        /// </summary>
        private static int GetStateIndex(TreeNode node, Tree<NodeExpansionState> savedState, int tryIndexFirst)
        {
            if (savedState.Nodes.Count == 0)
            {
                return -1;
            }
            object tag = node.Tag;
            if (tag != null)
            {
                if ((tryIndexFirst >= savedState.Nodes.Count) || (tag.Equals(savedState.Nodes[tryIndexFirst].Value.Id) == false))
                {
                    for (int i = 0; i < savedState.Nodes.Count; i++)
                    {
                        if (tag.Equals(savedState.Nodes[i].Value.Id))
                        {
                            return i;
                        }
                    }
                    return -1;
                }
            }
            return tryIndexFirst;
        }

        private static void ContinueExpansion(TreeNode parent, Tree<NodeExpansionState> savedState)
        {
            for (int i = 0; i < parent.Nodes.Count; i++)
            {
                TreeNode node = parent.Nodes[i];
                int stateIndex = GetStateIndex(node, savedState, i);
                if ((stateIndex >= 0) && (stateIndex < savedState.Nodes.Count) && savedState.Nodes[stateIndex].Value.IsExpanded)
                {
                    node.Expand();
                }
                else
                {
                    node.Collapse();
                }
                if ((stateIndex >= 0) && (stateIndex < savedState.Nodes.Count))
                {
                    ContinueExpansion(node, savedState.Nodes[stateIndex]);
                }
            }
        }

    }
}
