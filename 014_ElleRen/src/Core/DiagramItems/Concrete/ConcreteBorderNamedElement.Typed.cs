using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Bordered, named diagram element (a port, a pin, a parameter) of a model element of type T.
    /// </summary>
    [Serializable]
    public abstract class ConcreteBorderNamedElement<T> : ConcreteBorderNamedElement where T : class, IModelElement
    {
        protected ConcreteBorderNamedElement()
        {
        }

        public ConcreteBorderNamedElement(T item) : base((ModelElement)(object)item)
        {
        }

        public ConcreteBorderNamedElement(T item, RectangleF bounds) : base((ModelElement)(object)item, bounds)
        {
        }

        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            get { return base.ModelElement as T; }
            set { base.ModelElement = (ModelElement)(object)value; }
        }
    }
}
