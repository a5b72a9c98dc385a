/*
 * Provides a generic abstract loop-action base that passes its item and bounds straight to
 * ConcreteSysMLAction<T>. It also provides a concrete class bound to SysMLLoopActionUsage. Neither
 * class adds state, layout or drawing, and the concrete class's load and save only call the base
 * versions.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
    /// <summary>
    /// T must be a reference type that implements IModelElement, the same constraint the parent
    /// action class needs.
    /// </summary>
    public abstract class ConcreteSysMLLoopAction<T> : ConcreteSysMLAction<T> where T : class, IModelElement
    {
        public ConcreteSysMLLoopAction()
        {
        }

        public ConcreteSysMLLoopAction(T item) : base(item)
        {
        }

        public ConcreteSysMLLoopAction(T item, RectangleF bounds) : base(item, bounds)
        {
        }
    }
    /// <summary>
    /// Closes the generic base over SysMLLoopActionUsage. All three constructors forward unchanged.
    /// </summary>
    public class ConcreteSysMLLoopAction : ConcreteSysMLLoopAction<SysMLLoopActionUsage>
    {
        public ConcreteSysMLLoopAction()
        {
        }

        public ConcreteSysMLLoopAction(SysMLLoopActionUsage item) : base(item)
        {
        }

        public ConcreteSysMLLoopAction(SysMLLoopActionUsage item, RectangleF bounds) : base(item, bounds)
        {
        }

        #region Drawing
        /// <summary>
        /// Adds nothing of its own: loading and saving stay symmetric because both only delegate.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }
        #endregion
    }
}
