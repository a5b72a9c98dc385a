/*
 * Writes a type element holding the base data and, only when it is set, an href child; this class
 * has no loader of its own, so Href is filled through its property.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Type : XmiElement
    {
        public Type(XmiFile file)
            : base(file)
        {
        }

        private string href;
        public string Href
        {
            get
            {
                return href;
            }
            set
            {
                href = value;
            }
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("type");
            base.Save(xw);

            if (href!=null)
            {
                xw.WriteElementString("href", href);
            }

            xw.WriteEndElement();
        }
    }
}
