/*
 * Represents a SysML Requirement stereotype applied to a UML class, holding the class reference, a
 * requirement id and its text. Load returns null for a missing element, fills the common fields,
 * resolves base_Class through the file and reads the Id and Text values; Save writes them back in
 * that order inside sysml:Requirement, and GetBaseId returns the class id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class Requirement : XmiElement
    {
        public Requirement(XmiFile file)
            : base(file)
        {
        }

        private string baseClass;

        public string BaseClass
        {
            get { return baseClass; }
            set { baseClass = value; }
        }
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string reqID;

        public string ReqID
        {
            get { return reqID; }
            set { reqID = value; }
        }

        public static Requirement Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            Requirement requirement = new Requirement(file);
            LoadCommon(requirement, xelem);

            requirement.baseClass = file.GetReference(xelem, "base_Class");

            // The XML name Id fills ReqID, which is kept apart from the inherited Id property.
            requirement.reqID = XmlUtils.GetAttributeOrElementValue(xelem, "Id");
            requirement.text = XmlUtils.GetAttributeOrElementValue(xelem, "Text");

            return requirement;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:Requirement");

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_Class", baseClass);
            // Unlike most optional values in these classes, Id and Text are written without a null
            // check.
            xw.WriteElementString("Id", reqID);
            xw.WriteElementString("Text", Text);

            xw.WriteEndElement();
        }

        public override string GetBaseId()
        {
            return baseClass;
        }
    }
}
