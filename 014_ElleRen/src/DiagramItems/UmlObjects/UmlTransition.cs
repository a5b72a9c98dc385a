/*
 * Model element for a UML transition carrying pre-condition, post-condition and operation texts,
 * each empty by default. It writes the three as attributes of one transition element and reads
 * them back by the same names; its concrete item is a ConcreteUmlTransition built from the model
 * element alone.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlTransition: AbstractRelation
    {
        private string preCondition = "";
        private string postCondition = "";
        private string operation = "";

        public override string TypeName { get { return "transition"; } }

        public string PreCondition { get { return preCondition; } set { preCondition = value; } }

        public string PostCondition { get { return postCondition; } set { postCondition = value; } }

        public string Operation { get { return operation; } set { operation = value; } }

        #region constructors

        protected UmlTransition() { }

        public UmlTransition(Project project, string name) : base(project, name) { }

        public UmlTransition(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        public override ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds)
        {
            // The bounds argument is not used; the concrete transition is made from this model
            // element only.
            return new ConcreteUmlTransition(this);
        }

        #region load/store

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("transition");
            xw.WriteAttributeString("pre-condition", PreCondition);
            xw.WriteAttributeString("post-condition", PostCondition);
            xw.WriteAttributeString("operation", Operation);
            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            // Attribute order does not matter on reading; a missing attribute gives null through
            // XmlUtils.GetValue, so a property can become null instead of empty, and a missing
            // transition element throws NullReferenceException.
            XElement xTransition = elem.Element("transition");
            PreCondition = XmlUtils.GetValue(xTransition.Attribute("pre-condition"));
            Operation = XmlUtils.GetValue(xTransition.Attribute("operation"));
            PostCondition = XmlUtils.GetValue(xTransition.Attribute("post-condition"));
        }
        #endregion
    }
}
