/*
 * Defines the model-level fishbone option, whose diagram shape is ConcreteOption, the named
 * rectangle. Its type name is a fixed string, and CreateTypedDiagramElement passes the supplied
 * bounds straight to the new concrete element. Both XML detail hooks are empty.
 */
using System;
using System.Drawing;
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
    public class Option : ModelElement<ConcreteOption>
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "fishbone-option"; }
        }
        #endregion

        /// <summary>
        /// Only the project-and-name constructor is public. Unlike Effect, there is no overload
        /// that takes an id.
        /// </summary>
        protected Option() { }

        public Option(Project project, string name)
            : base(project, name) { }

        #region Overrides of ModelElement
        /// <summary>
        /// A new ConcreteOption is built on every call, and nothing is cached on the model element.
        /// </summary>
        public override ConcreteOption CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteOption(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion
    }
}
