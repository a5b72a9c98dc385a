/*
 * Represents a sequence-diagram element with no data of its own: it can sit only in a lifeline or
 * an actor, cannot be moved to another container, and saves and loads no XML detail.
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
    public class UmlSequenceConcurrent : ModelElement<ConcreteUmlSequenceConcurrent>
    {
        public override string TypeName
        {
            get { return "sequence-concurrent"; }
        }

        public override bool AllowContainerChange
        {
            get { return false; }
        }

        public override Type[] AllowedContainers
        {
            get { return allowedContainers; }
        }

        /// <summary>
        /// Static, so AllowedContainers returns this same array instance for every element.
        /// </summary>
        private static readonly Type[] allowedContainers = new[] { typeof(UmlLifeline), typeof(UmlActor) };

        #region Constructors
        protected UmlSequenceConcurrent() { }

        public UmlSequenceConcurrent(Project project, string name)
            : base(project, name)
        {
        }

        public UmlSequenceConcurrent(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion

        public override ConcreteUmlSequenceConcurrent CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not passed on; the diagram element gets only the model
            // element.
            return new ConcreteUmlSequenceConcurrent(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
