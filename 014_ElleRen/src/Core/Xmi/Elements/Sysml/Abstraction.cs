/*
 * Base for SysML stereotype applications that extend an abstraction, such as the DeriveReqt,
 * Satisfy and Verify types. Subclasses supply only ElementName and call LoadBase, which fills the
 * common fields and the base_Abstraction reference and returns the same instance, or null for a
 * missing element. Save writes that name, the base data and the reference, and GetBaseId exposes
 * the referenced id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public abstract class Abstraction : XmiElement
    {
        public Abstraction(XmiFile file)
            : base(file)
        {
        }

        private string baseAbstraction;

        public string BaseAbstraction
        {
            get { return baseAbstraction; }
            set { baseAbstraction = value; }
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement(ElementName);

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_Abstraction", BaseAbstraction);

            xw.WriteEndElement();
        }

        public abstract string ElementName { get; }

        public override string GetBaseId()
        {
            return BaseAbstraction;
        }

        public static Abstraction LoadBase(XmiFile file, Abstraction element, XElement xelem)
        {
            if (xelem == null) return null;

            LoadCommon(element, xelem);

            element.BaseAbstraction = file.GetReference(xelem, "base_Abstraction");

            return element;
        }
    }
}
