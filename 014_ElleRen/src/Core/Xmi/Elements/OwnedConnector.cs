/*
 * Models a connector as a list of ends. Load reads the common XMI data, then each end child
 * element in document order, and gives every end this connector as its owner. Save writes the ends
 * back in list order inside an ownedConnector element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedConnector : OwnedElement
	{
		List<OwnedConnectorEnd> ends = new List<OwnedConnectorEnd>();
		
		public List<OwnedConnectorEnd> Ends
		{
			get { return ends; }
			set { ends = value; }
		}

		public OwnedConnector(XmiFile file, XmiElement owner)
			: base(file, owner)
        {
        }

		public static OwnedElement Load(XmiFile file, PackagedElement owner, XElement elem)
		{
			OwnedConnector oconn = new OwnedConnector(file, owner);
			XmiElement.LoadCommon(oconn, elem);
            foreach (XElement end in elem.Elements("end"))
                oconn.ends.Add(OwnedConnectorEnd.Load(file, oconn, end));
			return oconn;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedConnector");
            base.Save(xw);
            foreach (var end in ends)
                end.Save(xw);
            xw.WriteEndElement();
        }
	}
}
