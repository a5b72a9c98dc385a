/*
 * Represents a SysML ConstraintProperty stereotype applied to a UML property. Load returns null
 * when the element is missing, otherwise fills the common fields and resolves the base_Property
 * reference through the file; Save writes a sysml:ConstraintProperty element holding the base data
 * and that reference, and GetBaseId returns the referenced property id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class ConstraintProperty : XmiElement
    {
        private string baseProperty;

        public string BaseProperty
        {
            get { return baseProperty; }
            set { baseProperty = value; }
        }

        public ConstraintProperty(XmiFile file)
            : base(file)
        {
        }

        public static ConstraintProperty Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            ConstraintProperty element = new ConstraintProperty(file);
            LoadCommon(element, xelem);

            element.baseProperty = file.GetReference(xelem, "base_Property");

            return element;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:ConstraintProperty");

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_Property", baseProperty);

            xw.WriteEndElement();
        }

        public override string GetBaseId()
        {
            return baseProperty;
        }

    }
}
