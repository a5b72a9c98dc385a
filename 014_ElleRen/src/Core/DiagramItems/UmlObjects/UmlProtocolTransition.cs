/*
 * Keeps a protocol transition's pre-condition, post-condition and firing operation, the operation
 * given either as a typed name or as an OperationField reference, and stores them in a
 * "protocol-transition" child element after the base transition's details. Each setter marks the
 * element changed only when the new value differs, and assigns the value in every case. Loading
 * reads the same attributes back and resolves the operation's uid through the project's field
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// A transition of a protocol state machine: the operation that fires it (an operation of a
    /// classifier or a name typed in), with the condition before and after it.
    /// </summary>
    [Serializable]
    public class UmlProtocolTransition : UmlTransition
    {
        private string preCondition;
        private string postCondition;
        private string operationName;
        private OperationField operation;

        protected UmlProtocolTransition()
        {
        }

        public UmlProtocolTransition(Project project, string name) : base(project, name)
        {
        }

        public UmlProtocolTransition(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "transition"; }
        }

        public string PreCondition
        {
            get { return preCondition; }
            // MarkAsChanged runs before the assignment, and only on a real change, so setting the
            // same text again leaves the element unchanged.
            set { if (preCondition != value) MarkAsChanged(); preCondition = value; }
        }

        public string PostCondition
        {
            get { return postCondition; }
            set { if (postCondition != value) MarkAsChanged(); postCondition = value; }
        }

        /// <summary>
        /// The operation typed in by name, when no operation of a classifier is chosen.
        /// </summary>
        public string OperationName
        {
            get { return operationName; }
            set { if (operationName != value) MarkAsChanged(); operationName = value; }
        }

        public OperationField Operation
        {
            get { return operation; }
            // The stored field is the reference itself, and SaveDetail keeps only its Uid, so
            // renaming the operation doesn't affect the saved link.
            set { if (operation != value) MarkAsChanged(); operation = value; }
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            // The bounds are not passed on; the diagram element is built from the transition
            // alone.
            return new ConcreteUmlProtocolTransition(this);
        }

        public override List<Type> GetConcreteDiagramElementTypes()
        {
            return new List<Type> { typeof(ConcreteUmlProtocolTransition) };
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            xw.WriteStartElement("protocol-transition");
            // Null and empty texts are both left out, so an empty condition is read back as null.
            if (!string.IsNullOrEmpty(preCondition)) xw.WriteAttributeString("pre-condition", preCondition);
            if (!string.IsNullOrEmpty(postCondition)) xw.WriteAttributeString("post-condition", postCondition);
            if (!string.IsNullOrEmpty(operationName)) xw.WriteAttributeString("operation-name", operationName);
            // Only the uid is written; SetDetailsFromXElement looks the field up again by that
            // uid.
            if (operation != null) xw.WriteAttributeString("operation-ref", operation.Uid);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            XElement protocol = elem.Element("protocol-transition");
            // Without the child element the fields keep the values they already had, which are
            // null for a newly built transition.
            if (protocol == null) return;
            // Casting a missing attribute to string gives null, matching what SaveDetail left out.
            preCondition = (string)protocol.Attribute("pre-condition");
            postCondition = (string)protocol.Attribute("post-condition");
            operationName = (string)protocol.Attribute("operation-name");
            string operationRef = (string)protocol.Attribute("operation-ref");
            // A uid the project doesn't know, a field that isn't an OperationField, or a null
            // Project each leaves the operation null.
            operation = string.IsNullOrEmpty(operationRef) ? null : Project?.GetFieldById(operationRef) as OperationField;
        }
    }
}
