/*
 * Represents a tree node that holds one value of type T and an ordered list of child nodes, each
 * of them a node too; trees are built by adding nodes to other nodes.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Utils
{
    public class Hierarchy<T>
    {
        private T value;

        public T Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers can change the children directly as well as through
        /// Add, Remove and Insert.
        /// </summary>
        public List<Hierarchy<T>> NestedItems
        { 
            get
            {
                return nestedItems;
            }
        }

        private List<Hierarchy<T>> nestedItems = new List<Hierarchy<T>>();

        public Hierarchy()
        {
        }

        public Hierarchy(T value)
        {
            this.value = value;
        }

        public void Add(Hierarchy<T> item)
        {
            nestedItems.Add(item);
        }

        /// <summary>
        /// Removes the first matching child, and nodes compare by reference because Equals is not
        /// overridden here.
        /// </summary>
        public void Remove(Hierarchy<T>item)
        {
            nestedItems.Remove(item);
        }

        public void Insert(int index, Hierarchy<T> item)
        {
            nestedItems.Insert(index, item);
        }
    }
}
