/*
 * Models a state machine transition read from and written to XMI. Load fills the common fields,
 * collects every ownedRule child, resolves the target, source, guard, preCondition and
 * postCondition references and loads the first trigger child, giving nested objects the transition
 * as owner. Save writes the base data, the five references, the trigger when present and then the
 * rules, so on output the rules follow the references even though Load reads them first.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Transition : OwnedElement
    {
        private List<OwnedRule> rules = new List<OwnedRule>();
        public List<OwnedRule> Rules
        {
            get
            {
                return rules;
            }
            set
            {
                rules = value;
            }
        }

        private Trigger trigger;
        public Trigger Trigger
        {
            get
            {
                return trigger;
            }
            set
            {
                trigger = value;
            }
        }

        private Reference target;
        public Reference Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }
        private Reference source;
        public Reference Source
        {
            get { return source; }
            set { source = value; }
        }
        private Reference guard;
        public Reference Guard
        {
            get { return guard; }
            set { guard = value; }
        }
        private Reference preCondition;

        public Reference PreCondition
        {
            get { return preCondition; }
            set { preCondition = value; }
        }

        private Reference postCondition;
        public Reference PostCondition
        {
            get { return postCondition; }
            set { postCondition = value; }
        }

        public Transition(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
        {
            Transition t = new Transition(file, owner);
            LoadCommon(t, elem);

            // Only children named ownedRule without a namespace are picked up; an element with
            // none leaves the list empty.
            foreach (var ruleElem in elem.Elements("ownedRule"))
            {
                t.rules.Add(OwnedRule.Load(file, t, ruleElem));
            }

            t.target = Reference.LoadFromParent(file, elem, "target");
            t.source = Reference.LoadFromParent(file, elem, "source");

            t.guard = Reference.LoadFromParent(file, elem, "guard");

            t.preCondition = Reference.LoadFromParent(file, elem, "preCondition");
            t.postCondition = Reference.LoadFromParent(file, elem, "postCondition");

            // Element returns the first matching child or null, and Trigger.Load returns null for
            // null, so a transition without a trigger keeps a null Trigger.
            t.trigger = Trigger.Load(file, t, elem.Element("trigger"));

            return t;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("transition");
            base.Save(xw);
            SaveReferenceElement(xw, "target", target);
            SaveReferenceElement(xw, "source", source);
            SaveReferenceElement(xw, "guard", guard);
            SaveReferenceElement(xw, "preCondition", preCondition);
            SaveReferenceElement(xw, "postCondition", postCondition);
            // Covers the null trigger that Load leaves when no trigger child exists.
            if (trigger != null)
                trigger.Save(xw);
            // Rules are written in the order they were read.
            foreach (var rule in rules)
                rule.Save(xw);
            xw.WriteEndElement();
        }
    }
}
