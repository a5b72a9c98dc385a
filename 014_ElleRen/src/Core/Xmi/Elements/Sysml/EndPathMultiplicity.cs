/*
 * Reads and writes a SysML end-path multiplicity stereotype in an XMI document. It holds a
 * reference to the UML property it applies to, a lower bound and an optional upper bound. The
 * static Load overloads create an instance and run LoadContent on an XML element, and SaveContent
 * writes the same fields back. Lower is always written and upper only when it has a value, so a
 * missing upper bound stays missing after a load and save.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class EndPathMultiplicity : XmiElement, IEndPathMultiplicity
    {
        public IProperty Base_Property
        {
            set;
            get;
        }

        public int Lower
        {
            set;
            get;
        }

        public int? Upper
        {
            set;
            get;
        }

        internal EndPathMultiplicity(XmiFile file, XmiElement parent) : base(file, parent)
        { }

        public static new IEndPathMultiplicity Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            EndPathMultiplicity item = new EndPathMultiplicity(file, owner);
            item.LoadContent(parentElem.Element(name));
            return item;
        }

        public static new IEndPathMultiplicity Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            // The general loader is tried first; if it yields nothing of this type, a fresh
            // instance is built and filled from the same element.
            EndPathMultiplicity item = XmiElement.Load(file, owner, xelem) as EndPathMultiplicity;
            if (item == null)
            {
                item = new EndPathMultiplicity(file, owner);
                item.LoadContent(xelem);
            }
            return item;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            Base_Property = Uml.Property.Load(File, this, xelem, "base_Property");
            // Lower is parsed with invariant culture and an explicit 0 argument, while Upper goes
            // through the nullable parser so an absent bound can remain null.
            Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
            Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Base_Property.Save(xw, "base_Property");
            xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
            if (Upper.HasValue)
            {
                xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
