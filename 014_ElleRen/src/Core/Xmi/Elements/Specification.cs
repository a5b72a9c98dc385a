/*
 * Wraps a specification element whose only own data is a body string. Load returns null for a
 * missing element and reads body through GetAttributeOrElementValue; Save writes the base data and
 * then the body as a child element.
 */
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Specification : OwnedElement
    {
        private string body;

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public Specification(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static Specification Load(XmiFile file, XmiElement owner, XElement elem)
        {
            if (elem == null)
                return null;

            Specification spec = new Specification(file,owner);
            LoadCommon(spec, elem);

            spec.body = XmlUtils.GetAttributeOrElementValue(elem, "body");

            return spec;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("specification");

            base.Save(xw);

            // A null body, as when the source had none, produces no body element at all.
            if (body != null)
            {
                xw.WriteElementString("body", body);
            }

            xw.WriteEndElement();
        }
    }
}
