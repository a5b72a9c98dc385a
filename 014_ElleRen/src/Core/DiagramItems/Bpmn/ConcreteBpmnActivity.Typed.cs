using System;
using System.Drawing;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// Activity shape of a model element of type T.
    /// </summary>
    [Serializable]
    public abstract class ConcreteBpmnActivity<T> : ConcreteBpmnActivity where T : BpmnActivity
    {
        protected ConcreteBpmnActivity()
        {
        }

        public ConcreteBpmnActivity(T item) : base(item)
        {
        }

        public ConcreteBpmnActivity(T item, RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// The element typed as T; storage stays in the base.
        /// </summary>
        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            get { return base.ModelElement as T; }
            set { base.ModelElement = value; }
        }
    }
}
