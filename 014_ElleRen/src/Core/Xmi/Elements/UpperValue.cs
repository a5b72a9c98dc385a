/*
 * Holds the upperValue of a multiplicity as a string. Load is given the parent element and looks
 * up its upperValue child itself, returning null when there is none; otherwise it fills the common
 * fields and reads value. Save writes the base data and a value child only when value is set.
 */
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class UpperValue : XmiElement
    {
        public UpperValue(XmiFile file)
            : base(file)
        {
        }

        private string value;

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public static UpperValue Load(XmiFile file, XElement parentElem)
        {
            var upperValueElem = parentElem.Element("upperValue");
            if (upperValueElem == null)
                return null;

            UpperValue upperValue = new UpperValue(file);
            LoadCommon(upperValue, upperValueElem);

            upperValue.value = XmlUtils.GetAttributeOrElementValue(upperValueElem, "value");

            return upperValue;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("upperValue");

            base.Save(xw);

            if (value!=null)
            {
                xw.WriteElementString("value", value);
            }

            xw.WriteEndElement();
        }
    }
}
