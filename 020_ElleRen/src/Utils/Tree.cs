using System.Collections.Generic;

namespace ElleRen.Utils
{
    /// <summary>
    /// This implementation of tree is used only for deletion of concrete diagram items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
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

        /// <summary>
        /// Neither constructor sets Parent or Root; both stay null until assigned.
        /// </summary>
        private Tree<T> root;
        public Tree<T> Root
        {
            get { return root; }
            set { root = value; }
        }

        private List<Tree<T>> nodes = new List<Tree<T>>();
        public List<Tree<T>> Nodes
        {
            get { return nodes; }
            set { nodes = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value of this node.</param>
        public Tree(T value)
        {
            this.value = value;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value of this node.</param>
        /// <param name="nodes">Nodes that belong to this node.</param>
        public Tree(T value, List<Tree<T>> nodes)
        {
            this.value = value;
            // Keeps the caller's list itself, so later changes to that list show up in Nodes.
            this.nodes = nodes;
        }
    }
}
