/*
 * Reads and writes one connector end: the common XMI data plus a role reference. The role comes
 * from a role child's idref when one exists, otherwise from a role attribute, and is written back
 * inside an end element.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedConnectorEnd : OwnedElement
	{
		Reference role;

		public Reference Role
		{
			get { return role; }
			set { role = value; }
		}
		
		public OwnedConnectorEnd(XmiFile file, XmiElement owner)
			: base(file, owner)
        {
        }

		public static OwnedConnectorEnd Load(XmiFile file, OwnedConnector owner, XElement elem)
		{
			OwnedConnectorEnd oend = new OwnedConnectorEnd(file, owner);
			XmiElement.LoadCommon(oend, elem);
			oend.role = Reference.LoadFromParent(file, elem, "role");
			return oend;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("end");
            base.Save(xw);
            SaveReferenceElement(xw, "role", role);
            xw.WriteEndElement();
        }
	}
}
