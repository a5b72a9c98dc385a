/*
 * Models a combined fragment, a container described by an interaction operator string whose nested
 * items can only be interaction operands. Saving writes the operator and the uid of each object in
 * Operands. Loading reads the operator but only collects those uid strings into OperandRefs and
 * leaves Operands as it was. OperandRefs and Operands are therefore filled by different paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlFragment : ModelElement<ConcreteUmlFragment>, IUmlEntity
    {
        #region Fields

        private string interactionOperator = "";
        /// <summary>
        /// Each fragment has its own read-only list, which holds only UmlInteractionOperand.
        /// </summary>
        private readonly ReadOnlyCollection<Type> allowedNestedItems =
            new List<Type> { typeof(UmlInteractionOperand) }.AsReadOnly();
        /// <summary>
        /// Holds operand uids as they were loaded. SetDetailsFromXElement appends to this list
        /// without clearing it, and SaveDetail does not read it.
        /// </summary>
        private List<string> operandRefs = new List<string>();
        private List<UmlInteractionOperand> operands = new List<UmlInteractionOperand>();

        #endregion

        #region Properties

        public override string TypeName
        {
            get { return "fragment"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        public override ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return allowedNestedItems; }
        }

        /// <summary>
        /// The change mark is raised only when the operator text differs from the current one.
        /// </summary>
        [Comparable]
        public string InteractionOperator
        {
            get { return interactionOperator; }
            set
            {
                if (interactionOperator != value)
                    MarkAsChanged();
                interactionOperator = value;
            }
        }

        public List<string> OperandRefs
        {
            get { return operandRefs; }
            set { operandRefs = value; }
        }

        public List<UmlInteractionOperand> Operands
        {
            get { return operands; }
            set { operands = value; }
        }

        /// <summary>Replaces the operands (guards and their areas) by the given ones.</summary>
        public void SetOperands(IEnumerable<UmlInteractionOperand> newOperands)
        {
            // Marks the change even when the new operands are the same as the old ones. It then
            // copies the sequence into a new list, so later changes to the caller's collection do
            // not reach the fragment.
            MarkAsChanged();
            operands = new List<UmlInteractionOperand>(newOperands);
        }
        #endregion

        #region Constructors

        protected UmlFragment() { }

        public UmlFragment(Project project, string interactionOperator, string name)
            : base(project, name)
        {
            // The constructor sets the field directly, so a new fragment is not marked changed.
            this.interactionOperator = interactionOperator;
        }

        public UmlFragment(Project project, string interactionOperator, string name, string id)
            : base(project, name, id)
        {
            this.interactionOperator = interactionOperator;
        }

        #endregion


        public override ConcreteUmlFragment CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFragment(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Writes a "fragment" element with an "operator" attribute. Inside it is an "operands"
            // element holding one empty "operand" element per operand, each carrying that
            // operand's uid. For two operands with uids u1 and u2, this writes two "operand"
            // elements in that order. The last two closing calls end "operands" and then
            // "fragment".
            xw.WriteStartElement("fragment");
            xw.WriteAttributeString("operator", InteractionOperator);
            xw.WriteStartElement("operands");
            foreach (UmlInteractionOperand operand in Operands)
            {
                xw.WriteStartElement("operand");
                xw.WriteAttributeString("uid", operand.Uid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var xEntry = elem.Element("fragment");

            // Expects the "fragment" element and its "operands" child to be present. The operator
            // goes through the property setter, so a value that differs from the current one marks
            // the fragment changed.
            InteractionOperator = SimXmlReader.GetValue(xEntry.Attribute("operator"));

            // Uids are appended in document order, which matches the order in which SaveDetail
            // wrote them.
            foreach (XElement xOperand in xEntry.Element("operands").Elements("operand"))
            {
                var operandUid = SimXmlReader.GetValue(xOperand.Attribute("uid"));
                OperandRefs.Add(operandUid);
            }
        }
    }
}
