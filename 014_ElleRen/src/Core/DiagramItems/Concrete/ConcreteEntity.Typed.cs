using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Box-shaped diagram element of a model element of type T.
    /// </summary>
    [Serializable]
    public abstract class ConcreteEntity<T> : ConcreteEntity where T : class, IModelElement
    {
        protected ConcreteEntity()
        {
        }

        public ConcreteEntity(T item) : base((ModelElement)(object)item)
        {
        }

        public ConcreteEntity(T item, RectangleF bounds) : base((ModelElement)(object)item, bounds)
        {
        }

        /// <summary>
        /// The element typed as T; storage stays in the base.
        /// </summary>
        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            get { return base.ModelElement as T; }
            set { base.ModelElement = (ModelElement)(object)value; }
        }
    }
}
