/*
 * Holds the weight of an element as a raw string. Load returns null for a missing element, fills
 * the common fields and takes value from the value attribute only; Save writes it back as a value
 * child element when set, so the value moves from attribute to element form.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Weight : OwnedElement
    {
        private string value;

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public Weight(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static Weight Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            Weight w = new Weight(file, owner);
            LoadCommon(w, xelem);

            w.value = XmlUtils.GetValue(xelem.Attribute("value"));

            return w;
        }
        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("weight");
            base.Save(xw);

            if (value != null)
            {
                xw.WriteElementString("value", value);
            }

            xw.WriteEndElement();
        }
    }
}
