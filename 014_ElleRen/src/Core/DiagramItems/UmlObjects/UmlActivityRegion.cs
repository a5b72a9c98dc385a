/*
 * Models an activity region as a model element that may sit only inside a loop node or a
 * conditional node. It counts as a sub-element, holds other elements, and cannot be moved to
 * another container.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlActivityRegion : ModelElement<ConcreteUmlActivityRegion>
    {
        private static readonly Type[] allowedContainers = new Type[] { typeof (UmlLoopNode), typeof(UmlConditionalNode) };

        public override string TypeName
        {
            get { return "activity-region"; }
        }

        public override bool IsSubElement
        {
            get { return true; }
        }

        public override Type[] AllowedContainers
        {
            get { return allowedContainers; }
        }

        public override bool AllowContainerChange
        {
            get { return false; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        protected UmlActivityRegion()
        {
        }

        public UmlActivityRegion(Project project, string name)
            : base(project, name)
        {
        }

        public UmlActivityRegion(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlActivityRegion CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlActivityRegion(this, bounds);
        }

        /// <summary>
        /// Writes no detail XML, and the reader below reads none, since the region has no fields of
        /// its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
        }
    }
}
