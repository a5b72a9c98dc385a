/*
 * Represents a SysML TestCase stereotype applied to a behavior. Load returns null for a missing
 * element, fills the common fields and resolves base_Behavior through the file; GetBaseId returns
 * that behavior id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class TestCase : XmiElement
    {
        public TestCase(XmiFile file)
            : base(file)
        {
        }

        private string baseBehavior;

        public string BaseBehavior
        {
            get { return baseBehavior; }
            set { baseBehavior = value; }
        }

        public static TestCase Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            TestCase element = new TestCase(file);
            LoadCommon(element, xelem);

            element.baseBehavior = file.GetReference(xelem, "base_Behavior");

            return element;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:TestCase");

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_Behavior", baseBehavior);

            // Writes the inherited Id property as an Id child after the reference; the Load above
            // reads no Id child of its own.
            xw.WriteElementString("Id", Id);

            xw.WriteEndElement();
        }
        public override string GetBaseId()
        {
            return baseBehavior;
        }
    }
}
