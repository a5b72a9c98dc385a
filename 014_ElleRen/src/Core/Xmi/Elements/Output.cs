/*
 * Specialises Node for output pins by setting the output pin XMI type at construction.
 * Node.LoadNodeDetails builds one of these for each child whose XMI type names an output pin.
 */
using System;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Output : Node
	{
		public Output(XmiFile file, XmiElement owner) : base(file, owner)
		{
			this.XmiType = XmiType.UmlOutputPin;
		}
		
		public static new Output Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Output result = new Output(file, owner);
			XmiElement.LoadCommon(result, xelem);
			LoadNodeDetails(file, result, xelem);
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			// Avoids base.Save, which would add a nested node element inside output.
			xw.WriteStartElement("output");
			SaveCommon(xw);
			SaveNodeDetails(xw);
			xw.WriteEndElement();
		}
	}
}
