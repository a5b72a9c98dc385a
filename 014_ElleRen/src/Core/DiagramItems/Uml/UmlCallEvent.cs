/*
 * Defines the call event, a message event that refers to an operation field. The reference is
 * saved as the field's Uid under "operation-ref" and is looked up again through the project on
 * load.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// The call of an operation.
    /// </summary>
    [Serializable]
    public class UmlCallEvent : UmlMessageEvent
    {
        protected UmlCallEvent()
        {
        }

        public UmlCallEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlCallEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "call-event";

        public Fields.OperationField Operation { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // An event without an operation writes nothing here.
            if (Operation != null)
                xw.WriteElementString("operation-ref", Operation.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            string operationRef = (string)elem.Element("operation-ref");
            // Operation stays null if the reference is missing or empty, if there is no project,
            // or if the id doesn't resolve to an OperationField.
            Operation = string.IsNullOrEmpty(operationRef) ? null : Project?.GetFieldById(operationRef) as Fields.OperationField;
        }
    }
}
