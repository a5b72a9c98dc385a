using System.Collections.Generic;

namespace ElleRen.Core.Utils
{
    /// <summary>
    /// Node of the Tree.
    /// </summary>
    public class Tree<T>
    {
        /// <param name="value">Value of node.</param>
        public Tree(T value)
        {
            this.value = value;
        }

        /// <summary>
        /// Stores the given list itself, so later changes to that list show in Nodes.
        /// </summary>
        public Tree(T value, List<Tree<T>> nodes)
        {
            this.value = value;
            this.nodes = nodes;
        }

        /// <summary>
        /// Data of node.
        /// </summary>
        T value;

        /// <summary>
        /// Parent of this node.
        /// </summary>
        Tree<T> parent;

        /// <summary>
        /// Root of the whole tree.
        /// </summary>
        Tree<T> root;

        /// <summary>
        /// Children of this node.
        /// </summary>
        List<Tree<T>> nodes = new List<Tree<T>>();

        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Neither constructor, nor adding to Nodes, sets Parent or Root; callers must assign them.
        /// </summary>
        public Tree<T> Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public Tree<T> Root
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// Starts as an empty list, so it is non-null unless set to null.
        /// </summary>
        public List<Tree<T>> Nodes
        {
            get { return nodes; }
            set { nodes = value; }
        }
    }
}
