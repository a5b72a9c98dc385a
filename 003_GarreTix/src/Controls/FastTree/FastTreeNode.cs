using System.Collections.Generic;

namespace GarreTix.Controls.FastTree;

/// <summary>
/// A node of a <see cref="FastTree"/>: text, icon (an Image, or a key into the tree's image list),
/// check state, expansion and child nodes. A node added to a tree or to a node of a tree belongs
/// to that tree.
/// </summary>
public class FastTreeNode
{
    private readonly List<FastTreeNode> nodes = new();
    private FastTree tree;
    private bool isExpanded;
    private bool isChecked;

    public FastTreeNode()
    {
    }

    public FastTreeNode(string text)
    {
        Text = text;
    }

    public FastTreeNode(string text, object tag) : this(text)
    {
        Tag = tag;
    }

    public string Text { get; set; }
    public string Name { get; set; }
    public object Tag { get; set; }
    public string ImageKey { get; set; }
    public string SelectedImageKey { get; set; }
    /// <summary>The image shown when the image list holds none for ImageKey.</summary>
    public string AlternativeImageKey { get; set; }
    /// <summary>With a DynamicSubNodesLoader, the node shows an expander and loads its sub-nodes when first expanded.</summary>
    public bool HasDynamicSubNodes { get; set; }
    public Func<FastTreeNode, List<FastTreeNode>> DynamicSubNodesLoader { get; set; }

    internal bool CanExpand => nodes.Count > 0 || HasDynamicSubNodes && DynamicSubNodesLoader != null;
    public Image Image { get; set; }
    public bool Visible { get; set; } = true;
    public FastTreeNode Parent { get; private set; }
    public IReadOnlyList<FastTreeNode> Nodes => nodes;

    public FastTree Tree
    {
        get => tree ?? Parent?.Tree;
        internal set => tree = value;
    }

    /// <summary>The depth below the tree's top level (top-level nodes are at 0).</summary>
    public int Level => Parent == null || Parent.IsRoot ? 0 : Parent.Level + 1;

    internal bool IsRoot { get; set; }

    public bool IsExpanded
    {
        get => isExpanded;
        set
        {
            if (isExpanded == value)
                return;
            if (Tree != null && !Tree.NotifyBeforeExpandChanged(this))
                return;
            if (value && nodes.Count == 0 && HasDynamicSubNodes && DynamicSubNodesLoader != null)
            {
                foreach (var node in DynamicSubNodesLoader(this) ?? new List<FastTreeNode>())
                    AddNode(node);
                HasDynamicSubNodes = false;
            }
            isExpanded = value;
            Tree?.NotifyStructureChanged();
        }
    }

    /// <summary>With the tree's CheckAlsoNestedNodes, checking a node checks its sub-nodes too.</summary>
    public bool IsChecked
    {
        get => isChecked;
        set
        {
            isChecked = value;
            if (Tree != null && Tree.CheckAlsoNestedNodes)
                foreach (var node in nodes)
                    node.IsChecked = value;
        }
    }

    public FastTreeNode AddNode(FastTreeNode node)
    {
        node.Parent?.nodes.Remove(node);
        node.Parent = this;
        nodes.Add(node);
        Tree?.NotifyStructureChanged();
        return node;
    }

    public void InsertNode(int index, FastTreeNode node)
    {
        node.Parent?.nodes.Remove(node);
        node.Parent = this;
        nodes.Insert(index, node);
        Tree?.NotifyStructureChanged();
    }

    public void RemoveNode(FastTreeNode node)
    {
        var owner = Tree;
        if (nodes.Remove(node))
        {
            node.Parent = null;
            owner?.NotifyNodeRemoved(node);
        }
    }

    public void Clear()
    {
        var owner = Tree;
        foreach (var node in nodes.ToList())
            RemoveNode(node);
        owner?.NotifyStructureChanged();
    }

    public void Expand() => IsExpanded = true;

    public void Collapse() => IsExpanded = false;

    /// <summary>Checks or unchecks every node below this one.</summary>
    public void SetNestedCheckBoxes(bool isChecked)
    {
        foreach (var node in GetAllSubNodes())
            node.isChecked = isChecked;
        Tree?.Invalidate();
    }

    /// <summary>The parents from the nearest up to the top-level node.</summary>
    public IEnumerable<FastTreeNode> GetAllAncestors()
    {
        for (var parent = Parent; parent != null && !parent.IsRoot; parent = parent.Parent)
            yield return parent;
    }

    /// <summary>All nodes below this one, depth first.</summary>
    public IReadOnlyList<FastTreeNode> GetAllSubNodes()
    {
        var result = new List<FastTreeNode>();
        AddAllSubNodes(result);
        return result;
    }

    private void AddAllSubNodes(List<FastTreeNode> result)
    {
        foreach (var node in nodes)
        {
            result.Add(node);
            node.AddAllSubNodes(result);
        }
    }

    public override string ToString() => Text;
}
