using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a messages from one object to another in communication diagram.
    /// </summary>
    [Serializable]
    public class UmlCommunicationMessage : AbstractRelation
    {
        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName
        {
            get { return "communication-message"; }
        }

        /// <summary>
        /// Starts empty, so a new message saves an empty "messages" element. The setter accepts any
        /// list, and both saving and loading dereference it.
        /// </summary>
        private List<UmlSequenceExpression> sequenceExpressions = new List<UmlSequenceExpression>();
        /// <summary>
        /// Gets or sets the list of sequence epxressions.
        /// </summary>
        /// <value>The sequence expressions.</value>
        public List<UmlSequenceExpression> SequenceExpressions
        {
            get { return sequenceExpressions; }
            set { sequenceExpressions = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlCommunicationMessage"/> class.
        /// </summary>
        protected UmlCommunicationMessage()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlCommunicationMessage"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        public UmlCommunicationMessage(Project project, string name) : base(project, name)
            { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlCommunicationMessage"/> class with specified parameters.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        /// <param name="id">Unique id of this item.</param>
        public UmlCommunicationMessage(Project project, string name, string id) : base(project, name, id)
        { }

        /// <summary>
        /// Gets a concrete view of this item.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds)
        {
            // The bounds argument is not used; the view is built from this item alone.
            return new ConcreteUmlCommunicationMessage(this);
        }

        /// <summary>
        /// Saves this item as an Xml element with specified writer.
        /// </summary>
        /// <param name="xw">Xml writer.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Writes communication-message, then messages, then one message per expression with
            // seq-number, text and reverse attributes. SetDetailsFromXElement reads the same
            // names, so the two must change together.
            xw.WriteStartElement("communication-message");
            xw.WriteStartElement("messages");
            foreach (UmlSequenceExpression se in SequenceExpressions)
            {
                xw.WriteStartElement("message");
                xw.WriteAttributeString("seq-number", se.SequenceNumber);
                xw.WriteAttributeString("text", se.Message);
                xw.WriteAttributeString("reverse", SimXmlWriter.BooleanToString(se.IsReverseDirection));
                xw.WriteEndElement();
            }
            // Closes "messages" first and then "communication-message", because each
            // WriteEndElement closes the innermost open element.
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        /// <summary>
        /// When overriden in derived class sets details of this item from XML element.
        /// </summary>
        /// <param name="xElem">The XML element.</param>
        protected override void SetDetailsFromXElement(XElement xElem)
        {
            // XElement.Element returns null for a missing child, so a file lacking either element
            // throws NullReferenceException here.
            XElement cmElem = xElem.Element("communication-message");
            IEnumerable<XElement> xMessages = cmElem.Element("messages").Elements("message");
            foreach (XElement xMessage in xMessages)
            {
                string seqNumber = SimXmlReader.GetValue(xMessage.Attribute("seq-number"));
                string text = SimXmlReader.GetValue(xMessage.Attribute("text"));
                bool isReverse = SimXmlReader.GetBoolean(xMessage.Attribute("reverse"));
                UmlSequenceExpression sequenceExpression = new UmlSequenceExpression(seqNumber, text, isReverse);
                // Appends to the current list in file order and keeps any entries already there.
                SequenceExpressions.Add(sequenceExpression);
            }
        }
    }
}
