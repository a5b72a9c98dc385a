/*
 * Represents an entry behaviour element that carries only inherited fields. It is loaded from XML
 * or created by name, and saved inside an "entry" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Entry : OwnedElement
	{
		public Entry(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public Entry(XmiFile file, XmiElement owner, string name) : base(file, owner)
		{
			this.Name = name;
		}
		
		/// <summary>
		/// Returns null for an absent element instead of an empty entry.
		/// </summary>
		public static Entry Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Entry result = new Entry(file, owner);
			XmiElement.LoadCommon(result, xelem);
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("entry");
			base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
