/*
 * Represents an exit behaviour element that has only inherited fields. It is loaded from XML or
 * made by name, and saved inside an "exit" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Exit : OwnedElement
	{
		public Exit(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public Exit(XmiFile file, XmiElement owner, string name) : base(file, owner)
		{
			this.Name = name;
		}
		
		/// <summary>
		/// An absent element yields null rather than an empty exit.
		/// </summary>
		public static Exit Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Exit result = new Exit(file, owner);
			XmiElement.LoadCommon(result, xelem);
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("exit");
			base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
