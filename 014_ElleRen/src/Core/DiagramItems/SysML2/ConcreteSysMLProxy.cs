/*
 * Shows a proxy as a solid circle on a border, with its name. It is a border element that also
 * serves as a lifeline node through IConcreteSysMLLifelineNode. Its load and save methods read and
 * write nothing.
 */
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Compartments;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Iterators;
using ElleRen.Core.Projecting.Locking;
using ElleRen.Core.Projecting.Manager;
using ElleRen.Core.ProjectXml;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete proxy drawn as a filled circle on the border.
    public class ConcreteSysMLProxy : ConcreteBorderNamedElement<SysMLProxy>, IConcreteSysMLLifelineNode
    {
        #region LOD0

        public ConcreteSysMLProxy()
        {
        }

        public ConcreteSysMLProxy(SysMLProxy item)
            : base(item)
        {
        }

        public ConcreteSysMLProxy(SysMLProxy item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // The default box is a 25 by 25 square, so the circle stays round until it is resized.
            return new RectangleF(0, 0, 25, 25);
        }

        /// <summary>
        /// Reads nothing, and the base load is not called.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Writes nothing, and the base save is not called.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        #endregion

        #region LOD0 - Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            // The order matters: shadow first, then fill, then outline, so the shadow lies beneath
            // and the outline sits on top of the fill.
            drawer.DrawEllipseShadow(style, bounds);
            // Filling with the border colour makes the circle solid in the same colour as its
            // outline.
            drawer.FillEllipse(new SolidBrush(style.Border.BorderColor), bounds);
            drawer.DrawEllipse(style.Border.BorderPen, bounds);

            DrawName(drawer, param);
        }

        #endregion
    }
}
