/*
 * Shows a port definition as a SysML definition node that also implements
 * IConcreteElementWithSysMLFields. Apart from its constructors, it only sets the default size.
 */
using System.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete port definition.
    public class ConcreteSysMLPortDefinition : ConcreteSysMLDefinitionNode<SysMLPortDefinition>,
        IConcreteElementWithSysMLFields
    {
        protected float afterPartsLineY;
        protected float afterDirectedFeaturesLineY;
        protected float afterInterconnectionLineY;
        protected RectangleF partsHeaderBounds;
        protected RectangleF directedFeaturesHeaderBounds;
        protected RectangleF interconnectionBounds;

        #region LOD0

        public ConcreteSysMLPortDefinition()
        {
        }

        public ConcreteSysMLPortDefinition(SysMLPortDefinition item)
            : base(item)
        {
        }

        public ConcreteSysMLPortDefinition(SysMLPortDefinition item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // 20 * 7.0 and 20 * 8.0 give a 140 by 160 box; the int casts drop any fraction before
            // the values become floats again.
            return new RectangleF(0, 0, (int) (20 * 7.0), (int) (20 * 8.0));
        }

        #endregion
    }
}
