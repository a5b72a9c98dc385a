/*
 * A UML communication message: a relation that carries an ordered list of sequence expressions.
 * Each expression has a sequence number, a message text and a reverse-direction flag. SaveDetail
 * writes them as "message" elements under "communication-message/messages". SetDetailsFromXElement
 * reads those elements back in document order. Drawing is left to ConcreteUmlCommunicationMessage.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Uml communication message.
    /// </summary>
    [Serializable]
    public class UmlCommunicationMessage : AbstractRelation
    {
        public override string TypeName
        {
            get { return "communication-message"; }
        }

        /// <summary>
        /// Sequence expressions of this communcation message.
        /// </summary>
        public List<UmlSequenceExpression> SequenceExpressions
        {
            get { return this.sequenceExpressions; }
            set { this.sequenceExpressions = value; }
        }
        /// <summary>
        /// The list starts out empty, so SaveDetail can always loop over it. A message with no
        /// expressions is saved as an empty "messages" element.
        /// </summary>
        private List<UmlSequenceExpression> sequenceExpressions = new List<UmlSequenceExpression>();

        protected UmlCommunicationMessage()
        {
        }

        public UmlCommunicationMessage(Project project, string name)
            : base(project, name)
        {

        }

        public UmlCommunicationMessage(Project project, string name, string id)
            : base(project, name, id)
        {

        }   

        #region Overrides

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            // The bounds are not used when building the drawn message.
            return new ConcreteUmlCommunicationMessage(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("communication-message");

            xw.WriteStartElement("messages");
            foreach (var msg in this.SequenceExpressions)
            {
                xw.WriteStartElement("message");
                xw.WriteAttributeString("seq-number", msg.SequenceNumber);
                xw.WriteAttributeString("text", msg.Message);
                // The flag is written through SimXmlWriter.BooleanToString, and loading reads it
                // back through SimXmlReader.GetBoolean.
                xw.WriteAttributeString("reverse", SimXmlWriter.BooleanToString(msg.IsReverseDirection));
                xw.WriteEndElement();
            }
            xw.WriteEndElement();


            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(XElement xElem)
        {
            // This needs both the "communication-message" element and its "messages" child. An
            // empty "messages" element simply adds no expressions.
            var comMsgElem = xElem.Element("communication-message");

            //communication messages
            IEnumerable<XElement> messagesElems = comMsgElem.Element("messages").Elements("message");

            foreach (var msg in messagesElems)
            {
                string seqNumber = SimXmlReader.GetValue(msg.Attribute("seq-number"));
                string text = SimXmlReader.GetValue(msg.Attribute("text"));
                bool isReverse = SimXmlReader.GetBoolean(msg.Attribute("reverse"));

                var sequenceExpr = new UmlSequenceExpression(seqNumber, text, isReverse);
                // Loaded expressions are appended and the list is not cleared first, so entries
                // that were already present stay in front of them.
                this.SequenceExpressions.Add(sequenceExpr);
            }
        }

        #endregion
    }
}
