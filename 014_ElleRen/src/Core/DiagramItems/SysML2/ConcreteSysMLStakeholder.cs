/*
 * Shows a stakeholder membership as an entity box with its stereotypes and name; it reads and
 * writes no item details of its own.
 */
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete stakeholder (from stakeholder membership).
    public class ConcreteSysMLStakeholder : ConcreteEntity<SysMLStakeholderMembership>
    {
        #region LOD0

        public ConcreteSysMLStakeholder()
        {
        }

        public ConcreteSysMLStakeholder(SysMLStakeholderMembership item)
            : base(item)
        {
        }

        public ConcreteSysMLStakeholder(SysMLStakeholderMembership item, RectangleF bounds)
            : base(item, bounds)
        {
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
            var bounds = Bounds;

            // The box is drawn first, then the stereotypes and name over it.
            DrawRectangle(drawer, param, bounds, 20);
            DrawStereotypes(drawer, param, false);

            DrawName(drawer, param);
        }

        #endregion
    }
}
