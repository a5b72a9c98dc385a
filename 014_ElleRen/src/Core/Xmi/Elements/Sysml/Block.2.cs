/*
 * Represents a SysML Block stereotype applied to a UML class. Load returns null for a missing
 * element, fills the common fields and stores the base_Class reference obtained from the file;
 * Save writes a sysml:Block element with the base data and that reference, and GetBaseId returns
 * the same referenced class id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class Block : XmiElement
    {
        public Block(XmiFile file)
            : base(file)
        {
        }

        private string baseClass;

        public string BaseClass
        {
            get { return baseClass; }
            set { baseClass = value; }
        }

        public static Block Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            Block element = new Block(file);
            LoadCommon(element, xelem);

            element.baseClass = file.GetReference(xelem, "base_Class");

            return element;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:Block");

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
