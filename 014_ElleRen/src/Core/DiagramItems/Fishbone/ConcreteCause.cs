/*
 * Draws a fishbone cause as its name alone, with no shape, background or border behind it. A
 * default box of 100 by 30 is offered to the base class. The save and load hooks are empty, so the
 * element persists nothing beyond what ConcreteEntity stores.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Lang;
using GarreTix.Common.Logging;
using GarreTix.Serialization;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.ElementsToDraw;
using ElleRen.Core.DiagramRendering.WaypointCreation;
using ElleRen.Core.ProjectXml;
using ElleRen.Managing.Executing;
using ElleRen.ProjectXml;
using ElleRen.UserControls.ProjectManagement;
using ElleRen.UserControls.PropertyWindow;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class ConcreteCause : ConcreteEntity<Cause>
    {
        #region Constructors
        protected ConcreteCause() { }

        public ConcreteCause(Cause item) : base(item) { }

        public ConcreteCause(Cause item, RectangleF bounds)
            : base(item, bounds) { }

        #endregion

        #region Overrides of ConcreteDiagramElement

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100f, 30f);
        }

        /// <summary>
        /// Only the name is drawn. A visible frame would need shape calls placed before DrawName so
        /// the text stays on top.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawName(drawer, param);
        }
        #endregion

        #region Persisting and Loading

        public override void SaveDetails(SimXmlWriter xw) { }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
