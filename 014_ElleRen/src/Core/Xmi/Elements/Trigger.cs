/*
 * Represents the trigger of a transition, whose only own data is an event reference. Load returns
 * null for a missing element, otherwise fills the common fields and resolves event from the
 * element; Save writes a trigger element with the base data and that reference.
 */
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace ElleRen.Core.Xmi.Elements
{
    public class Trigger : OwnedElement
    {
        private Reference _event;

        public Reference Event
        {
            get { return _event; }
            set { _event = value; }
        }

        public Trigger(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static Trigger Load(XmiFile file, XmiElement owner, XElement elem)
        {
            if (elem == null)
                return null;

            Trigger t = new Trigger(file,owner);
            LoadCommon(t, elem);

            t._event = Reference.LoadFromParent(file, elem, "event");

            return t;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("trigger");

            base.Save(xw);

            SaveReferenceElement(xw, "event", _event);

            xw.WriteEndElement();
        }
    }
}
