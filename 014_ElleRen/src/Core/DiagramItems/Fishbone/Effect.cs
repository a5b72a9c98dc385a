/*
 * Defines the model-level fishbone effect, which ConcreteEffect draws as a right-pointing
 * triangle. It returns a fixed type name and hands the given bounds to each new concrete element.
 * It keeps no extra XML detail of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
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
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Managing.Executing;
using ElleRen.ProjectXml;
using ElleRen.UserControls.ProjectManagement;
using ElleRen.UserControls.PropertyWindow;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class Effect : ModelElement<ConcreteEffect>
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "fishbone-effect"; }
        }
        #endregion

        protected Effect() { }

        public Effect(Project project, string name)
            : base(project, name) { }

        /// <summary>
        /// Unlike the fishbone cause and option, the effect also has a constructor taking an id,
        /// which it passes to the base together with the project and name.
        /// </summary>
        public Effect(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteEffect CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteEffect(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
