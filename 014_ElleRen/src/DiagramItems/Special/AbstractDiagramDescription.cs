/*
 * Model element for a diagram's description box. It counts as a null object, offers no general or
 * documentation settings, and writes and reads no details of its own. Its concrete item is a
 * DiagramDescription built around it.
 */
using System;
using System.Drawing;
using ElleRen.Main;
using ElleRen.Utils;
using ElleRen.Strings;
using System.Drawing.Drawing2D;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.DiagramItems.Special {
    [Serializable]
    public class AbstractDiagramDescription : AbstractDiagramItem {

        public override bool IsNullObject {
            get { return true; }
        }

        public override string TypeName {
            get { return "diagram-description"; }
        }

        public override bool HasGeneralSettings {
            get { return false; }
        }

        public override bool HasDocumentationSettings {
            get { return false; }
        }

        protected AbstractDiagramDescription() {
        }

        public AbstractDiagramDescription(Project project, string name, string uid)
            : base(project, name, uid) {
            
        }

        /// <summary>
        /// Each call builds a new DiagramDescription for this element; the bounds argument plays no
        /// part.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
            return new DiagramDescription(this);
        }

        public override void SaveDetail(XmlTextWriter xw) {
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }
    }
}
