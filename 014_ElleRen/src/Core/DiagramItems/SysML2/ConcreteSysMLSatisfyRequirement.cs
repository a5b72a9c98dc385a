/*
 * Shows a satisfy requirement usage as a box with stereotypes and its SysML name; load and save
 * are left to the base.
 */
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete satisfy requirement usage.
    public class ConcreteSysMLSatisfyRequirement : ConcreteSysMLUsageNode<SysMLSatisfyRequirementUsage>
    {
        #region LOD0

        public ConcreteSysMLSatisfyRequirement()
        {
        }

        public ConcreteSysMLSatisfyRequirement(SysMLSatisfyRequirementUsage item)
            : base(item)
        {
        }

        public ConcreteSysMLSatisfyRequirement(SysMLSatisfyRequirementUsage item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Only calls the base load.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }

        /// <summary>
        /// The drawing order is box, stereotypes, then name, so the text lies on the box; tagged
        /// values are not drawn by this override.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF bounds = Bounds;
            DrawRectangle(drawer, param, bounds, 20);
            DrawStereotypes(drawer, param, false);

            DrawSysMLName(drawer, param);
        }

        #endregion
    }
}
