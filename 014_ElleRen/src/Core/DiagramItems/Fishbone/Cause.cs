/*
 * Defines the model-level fishbone cause, a ModelElement whose diagram form is ConcreteCause. It
 * reports a fixed type name and builds its concrete element from the bounds it is given. It writes
 * and reads no XML detail beyond what the base class handles.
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
    public class Cause : ModelElement<ConcreteCause>
    {
        #region Overrides of ModelElement
        /// <summary>
        /// The same literal is returned for every instance, so it marks the element kind rather
        /// than any single cause.
        /// </summary>
        public override string TypeName
        {
            get { return "fishbone-cause"; }
        }
        #endregion

        protected Cause() { }

        public Cause(Project project, string name)
            : base(project, name) { }

        #region Overrides of ModelElement
        public override ConcreteCause CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCause(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
