/*
 * A generic tree node holding a value and a mutable list of child nodes, with settable Parent and
 * Root links. The constructors never set Parent or Root, and adding to Nodes does not set them
 * either.
 */
namespace GarreTix.Common.Utils;

public class Tree<T>
{
    private T value;
    public T Value
    {
        get { return value; }
        set { this.value = value; }
    }
    private Tree<T> parent;
    public Tree<T> Parent
    {
        get { return parent; }
        set { parent = value; }
    }

    private Tree<T> root;
    public Tree<T> Root
    {
        get { return root; }
        set { root = value; }
    }

    /// <summary>
    /// Starts as an empty list, so a node built with the single-argument constructor can take
    /// children at once.
    /// </summary>
    private List<Tree<T>> nodes = new List<Tree<T>>();
    public List<Tree<T>> Nodes
    {
        get { return nodes; }
        set { nodes = value; }
    }

    public Tree(T value)
    {
        this.value = value;
    }

    public Tree(T value, List<Tree<T>> nodes)
    {
        this.value = value;
        // Stores the caller's list reference as is, so later changes to that list show up in this
        // node's children.
        this.nodes = nodes;
    }
}
