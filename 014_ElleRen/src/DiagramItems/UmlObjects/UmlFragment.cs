/*
 * Model element for a UML fragment: a container whose single allowed nested type is the
 * interaction operand, holding an interaction operator text and a list of operands. Saving writes
 * the operator and the uid of each operand; loading reads the operator back but collects only the
 * operand uids into OperandRefs, not into Operands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlFragment : UmlEntity
    {
        /// <summary>
        /// The one allowed nested type, exposed as a read-only collection so callers cannot add to
        /// it.
        /// </summary>
        private readonly ReadOnlyCollection<Type> allowedNestedItems = new List<Type> 
            { typeof(UmlInteractionOperand) }.AsReadOnly();
        private string interactionOperator = "";
        private List<string> operandRefs = new List<string>();
        private List<UmlInteractionOperand> operands = new List<UmlInteractionOperand>();

        public override string TypeName { get { return "fragment"; } }

        public override bool IsContainer { get { return true; } }

        public override ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return allowedNestedItems; }
        }

        public string InteractionOperator
        {
            get { return interactionOperator; }
            set { interactionOperator = value; }
        }

        public List<string> OperandRefs { get { return operandRefs; } set { operandRefs = value; } }

        public List<UmlInteractionOperand> Operands { get { return operands; } set { operands = value; } }


        protected UmlFragment() { }

        public UmlFragment(Project project, string interactionOperator, string name)
            : base(project, name)
        {
            this.interactionOperator = interactionOperator;
        }

        public UmlFragment(Project project, string interactionOperator, string name, string id)
            : base(project, name, id)
        {
            this.interactionOperator = interactionOperator;
        }

        #region load/store

        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            // The integer Rectangle converts implicitly to RectangleF, giving a 300 by 200
            // default.
            return new Rectangle(0, 0, 300, 200);
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFragment(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written shape: a fragment element with an operator attribute, holding an operands
            // element with one operand element per operand, each carrying its uid.
            xw.WriteStartElement("fragment");
            xw.WriteAttributeString(
                "operator", InteractionOperator);
            xw.WriteStartElement("operands");
            foreach (var operand in Operands)
            {
                xw.WriteStartElement("operand");
                xw.WriteAttributeString("uid",operand.Uid);
                xw.WriteEndElement();
            }
            
            xw.WriteEndElement();
            // The two end calls close operands and then fragment.
            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            // A missing fragment or operands element makes the following member access throw
            // NullReferenceException.
            var xFragment = elem.Element("fragment");
            InteractionOperator = SimXmlReader.GetValue(xFragment.Attribute("operator"));
            var xOperands = xFragment.Element("operands").Elements("operand");
            foreach (var xOpernad in xOperands)
            {
                var uid = SimXmlReader.GetValue(xOpernad.Attribute("uid"));
                // Uids are appended to whatever OperandRefs already holds, so loading twice into
                // one object repeats them.
                OperandRefs.Add(uid);
            }
        }

        #endregion
    }
}
