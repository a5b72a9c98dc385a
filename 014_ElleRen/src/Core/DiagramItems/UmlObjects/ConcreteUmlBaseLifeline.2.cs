/*
 * Generic lifeline base that ties a ModelElement subtype to the non-generic
 * ConcreteUmlBaseLifeline, passing every constructor's arguments straight to it.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public abstract class ConcreteUmlBaseLifeline<T> : ConcreteUmlBaseLifeline, IConcreteSequenceActionEnd where T : ModelElement
    {
        /// <summary>
        /// Lets derived types construct without an item.
        /// </summary>
        protected ConcreteUmlBaseLifeline()
        {
        }

        public ConcreteUmlBaseLifeline(T item) : base(item)
        {
        }

        public ConcreteUmlBaseLifeline(T item, RectangleF bounds) : base(item, bounds)
        {
        }
    }
}
