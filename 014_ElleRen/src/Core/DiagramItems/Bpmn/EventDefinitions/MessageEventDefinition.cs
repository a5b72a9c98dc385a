/*
 * A message trigger keeps a message and an operation. After loading, each is held only as an id
 * until its getter looks it up through the owner's project and caches the result. Each setter
 * drops the pending id. Save writes the ids of whatever the getters return.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A message trigger: the message that is sent or received, and the operation that it belongs to.</summary>
    [Serializable]
    public class MessageEventDefinition : EventDefinition
    {
        private BpmnMessage message;
        private string messageUid;
        private BpmnOperation operation;
        private string operationUid;

        public MessageEventDefinition(BpmnEvent owner) : base(owner) { }

        public BpmnMessage Message
        {
            // Until the lookup succeeds, message stays null and messageUid is kept, so each read
            // retries.
            get => message = Resolve(message, messageUid);
            set { message = value; messageUid = null; }
        }

        public BpmnOperation Operation
        {
            get => operation = Resolve(operation, operationUid);
            set { operation = value; operationUid = null; }
        }

        protected override string Kind => "message";

        public override string GetTypeName() => "Message";

        public override string GetStringDefinition()
        {
            // With no operation this is the message name or empty. With message "Order" and
            // operation "Ship" it is "Order (Ship)". With an operation but no message it is "
            // (Ship)".
            return Operation == null ? Message?.Name ?? string.Empty : $"{Message?.Name} ({Operation.Name})";
        }

        protected override void SaveAttributes(XmlTextWriter xw)
        {
            // Each reference is written only when its getter yields an item with a non-empty id.
            WriteAttribute(xw, "message-ref", Message?.Uid);
            WriteAttribute(xw, "operation-ref", Operation?.Uid);
        }

        protected override void LoadAttributes(XElement elem)
        {
            messageUid = SimXmlReader.GetValue(elem.Attribute("message-ref"));
            operationUid = SimXmlReader.GetValue(elem.Attribute("operation-ref"));
        }
    }
}
