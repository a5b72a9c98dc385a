/*
 * Represents a SysML FlowPort stereotype applied to a UML port, carrying the port reference and a
 * direction string. Load returns null for a missing element, fills the common fields, resolves
 * base_Port through the file and reads direction as text; Save writes the base data and reference,
 * and GetBaseId returns the port id.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class FlowPort : XmiElement
    {
        private string basePort;

        public string BasePort
        {
            get { return basePort; }
            set { basePort = value; }
        }
        private string direction;

        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public FlowPort(XmiFile file)
            : base(file)
        {
        }

        public static FlowPort Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            FlowPort element = new FlowPort(file);
            LoadCommon(element, xelem);

            element.basePort = file.GetReference(xelem, "base_Port");

            element.direction = XmlUtils.GetAttributeOrElementValue(xelem, "direction");

            return element;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:FlowPort");

            base.Save(xw);

            XmiFile.SaveReference(xw, "base_Port", basePort);

            // Null and empty directions are both omitted, so an empty direction in the source does
            // not survive a save.
            if (!string.IsNullOrEmpty(direction))
            {
                xw.WriteElementString("direction", direction);
            }

            xw.WriteEndElement();
        }

        public override string GetBaseId()
        {
            return basePort;
        }

    }
}
