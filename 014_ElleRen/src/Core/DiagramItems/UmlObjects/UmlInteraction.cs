/*
 * Models a UML interaction as a container element carrying one extra text value, the frame type.
 * The value is saved as an "interaction" child element with a "type" attribute and read back from
 * that same element. The property setter flags the element as changed only when the value differs,
 * while the constructors assign the field directly.
 */
using System;
using System.Drawing;
using System.Xml;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInteraction : ModelElement<ConcreteUmlInteraction>, IUmlEntity
    {
        public override string TypeName
        {
            get { return "interaction"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        /// <summary>
        /// Assigning the same string again does not call MarkAsChanged; the field is written in
        /// either case.
        /// </summary>
        [Projecting.Comparison.Comparable]
        public string FrameType
        {
            get { return frameType; }
            set
            {
                if (frameType != value)
                    MarkAsChanged();
                frameType = value;
            }
        }
        /// <summary>
        /// Starts empty; both public constructors overwrite it with their frame-type argument
        /// without marking a change.
        /// </summary>
        private string frameType = "";

        // default constructor required for xml de-serialization
        protected UmlInteraction()
        {
        }

        public UmlInteraction(Project project, string type, string name)
            : base(project, name)
        {
            frameType = type;
        }

        public UmlInteraction(Project project, string frameType, string name, string id)
            : base(project, name, id)
        {
            this.frameType = frameType;
        }

        public override ConcreteUmlInteraction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlInteraction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("interaction");
            // Produces, for a frame type of "sd", a child element like <interaction type="sd"/>.
            xw.WriteAttributeString("type", frameType);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            var detailElem = elem.Element("interaction");
            // Goes through the property, so a loaded value that differs from the current one marks
            // the element changed.
            FrameType = SimXmlReader.GetValue(detailElem.Attribute("type"));
        }
    }
}
