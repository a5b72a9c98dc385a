/*
 * Writes an ownedReception element whose only content comes from the base class Save.
 */
using GarreTix;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedReception : OwnedElement
	{
		public OwnedReception(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("ownedReception");
            base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
