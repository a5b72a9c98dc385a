/*
 * Holds one group of model elements in a hash set, so Add ignores an element already present and
 * Contains is a set lookup. Assigning Elements swaps in the caller's set, and later Add calls then
 * change that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Algorithms.Model
{
    public class SeparatedModelGraph
    {
        private HashSet<IModelElement> elements = new HashSet<IModelElement>();

        public HashSet<IModelElement> Elements
        {
            get
            {
                return this.elements;
            }
            set
            {
                this.elements = value;
            }
        }

        public void Add(IModelElement element)
        {
            this.elements.Add(element);
        }

        public bool Contains(IModelElement element)
        {
            return this.elements.Contains(element);
        }
    }
}
