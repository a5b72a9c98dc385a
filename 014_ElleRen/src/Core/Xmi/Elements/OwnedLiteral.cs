/*
 * Represents an owned literal with only inherited fields, loaded through LoadCommon and saved
 * inside an "ownedLiteral" element.
 */
using System;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedLiteral : OwnedElement
	{
		public OwnedLiteral(XmiFile file, XmiElement owner) : base(file, owner)
		{
			// Every new literal starts with the UmlProperty XMI type.
			this.XmiType = XmiType.UmlProperty;
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// load base attributes
			OwnedLiteral result = new OwnedLiteral(file, owner);
			XmiElement.LoadCommon(result, elem);
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("ownedLiteral");
			base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
