/*
 * Typed layer over the non-generic ConcreteDiagramElement: the model element is kept in the base
 * property and read back as T, while GetModelElementType reports T itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Windows.Forms;

namespace ElleRen.Core.Projecting
{
    [Serializable]
    public abstract class ConcreteDiagramElement<T> : ConcreteDiagramElement where T : class, IModelElement
    {
        /// <summary>
        /// Model element associated with this diagram element
        /// </summary>
        [Comparable(MergeResults = true)]
        public T ModelElement
        {
            get
            {
                // The as-cast gives null, not an exception, when the stored element is not a T.
                return base.ModelElement as T;
            }
            set
            {
                base.ModelElement = value as IModelElement;
            }
        }

        protected ConcreteDiagramElement() { }

        public ConcreteDiagramElement(T item) : base(item, false) { }

        public ConcreteDiagramElement(T item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Comes from the type argument, so it holds even while ModelElement is null.
        /// </summary>
        public override Type GetModelElementType()
        {
            return typeof(T);
        }

    }
}
