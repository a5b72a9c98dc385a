/*
 * A collaborator on a CRC card, named either by free text or by a link to a classifier; when the
 * link is set, the classifier's name wins over the stored text. It writes itself as one XML
 * element and is read back with the link held as a placeholder that carries only the saved uid.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using ClassifierPlaceholder = ElleRen.DiagramItems.UmlObjects.ClassifierPlaceholder;

namespace ElleRen.Core.DiagramItems.Crc
{
    [Serializable]
    public class CrcCollaborator
    {
        private string name;
        private IClassifier reference;

        public string Name
        {
            get
            {
                // A linked classifier's name takes priority, so renaming the classifier renames
                // the collaborator.
                if (this.reference == null) return this.name;
                else return this.reference.Name;
            }
            set
            {
                this.name = value;
            }
        }

        public IClassifier Reference
        {
            get { return this.reference; }
            set { this.reference = value; }
        }

        /// <summary>
        /// The card (a CrcCard) that the collaborator stands on.
        /// </summary>
        public INamedItem Card { get; private set; }

        protected CrcCollaborator()
        {
        }

        public CrcCollaborator(string name)
        {
            this.name = name;
        }

        public CrcCollaborator(IClassifier reference)
        {
            this.reference = reference;
        }

        public CrcCollaborator(INamedItem card, string name) : this(name)
        {
            Card = card;
        }

        public CrcCollaborator(INamedItem card, IClassifier reference) : this(reference)
        {
            Card = card;
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteStartElement(elementName);
            // Writes the stored text, not Name, so a linked collaborator saves its local name
            // beside the ref uid.
            xw.WriteAttributeString("name", this.name);

            if (this.reference != null)
            {
                xw.WriteAttributeString("ref", this.reference.Uid);
            }

            xw.WriteEndElement();
        }

        public static CrcCollaborator FromXElement(XElement xElement)
        {
            if (xElement == null) return null;

            // The cast picks the string constructor; Save does not write Card and it is not
            // restored here, so it stays null.
            CrcCollaborator collaborator = new CrcCollaborator((string)null);
            collaborator.name = XmlUtils.GetValue(xElement.Attribute("name"));

            string reference = XmlUtils.GetValue(xElement.Attribute("ref"));
            if (!String.IsNullOrEmpty(reference))
            {
                // Only the saved uid is available, so the link is a ClassifierPlaceholder built
                // from it.
                collaborator.reference = new ClassifierPlaceholder(reference, "");
            }
            return collaborator;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
