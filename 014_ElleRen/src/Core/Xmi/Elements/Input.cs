/*
 * Specialises Node for input pins by setting the input pin XMI type at construction.
 * Node.LoadNodeDetails builds one of these for each child whose XMI type names an input pin.
 */
using System;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Input : Node
	{
		public Input(XmiFile file, XmiElement owner) : base(file, owner)
		{
			this.XmiType = XmiType.UmlInputPin;
		}
		
		public static new Input Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Input result = new Input(file, owner);
			XmiElement.LoadCommon(result, xelem);
			LoadNodeDetails(file, result, xelem);
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			// Uses SaveCommon and SaveNodeDetails rather than base.Save, which would open an extra
			// node element inside input.
			xw.WriteStartElement("input");
			SaveCommon(xw);
			SaveNodeDetails(xw);
			xw.WriteEndElement();
		}
	}
}
