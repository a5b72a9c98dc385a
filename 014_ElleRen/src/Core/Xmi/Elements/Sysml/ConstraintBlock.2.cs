/*
 * Represents a SysML ConstraintBlock stereotype applied to a UML class. Load returns null for a
 * missing element, otherwise fills the common fields and resolves base_Class through the file;
 * Save emits sysml:ConstraintBlock with the base data and the reference. GetBaseId answers with
 * the referenced class id, the same value Save writes.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class ConstraintBlock : XmiElement
    {
        private string baseClass;

        public string BaseClass
        {
            get { return baseClass; }
            set { baseClass = value; }
        }

        public ConstraintBlock(XmiFile file)
            : base(file)
        {
        }

        public static ConstraintBlock Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            ConstraintBlock element = new ConstraintBlock(file);
            LoadCommon(element, xelem);

            element.baseClass = file.GetReference(xelem, "base_Class");

            return element;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:ConstraintBlock");

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_Class", baseClass);

            xw.WriteEndElement();
        }

        public override string GetBaseId()
        {
            return baseClass;
        }

    }
}
