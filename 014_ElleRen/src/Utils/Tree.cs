/*
 * Generic tree node holding a value, a parent, a root and a list of child nodes, each a plain
 * settable property. Nothing is linked automatically: adding a child or replacing Nodes does not
 * set that child's Parent or Root, so callers keep them consistent.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Utils
{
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

        private List<Tree<T>> nodes = new List<Tree<T>>();
        public List<Tree<T>> Nodes
        {
            get {
                return nodes;
            }
            set
            {
                nodes = value;
            }
        }

        public Tree(T value)
        {
            this.value = value;
        }

        /// <summary>
        /// Keeps the passed list itself, so later changes to that list show up in Nodes.
        /// </summary>
        public Tree(T value, List<Tree<T>> nodes)
        {
            this.value = value;
            this.nodes = nodes;
        }

    }
}
