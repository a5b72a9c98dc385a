/*
 * Holds a guard condition as the text of a "body" child. It is loaded along with the common fields
 * and written back inside a "guard" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Guard : OwnedElement
	{
		private string body;
		
		public string Body { 
			get { return body; }
			set { body = value; }
		}
		
		public Guard(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public static Guard Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Guard result = new Guard(file, owner);
			XmiElement.LoadCommon(result, xelem);
			result.body = GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Element("body"));
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("guard");
			base.Save(xw);
			// The body element is written on every save, whatever Body holds.
			xw.WriteElementString("body", body);
			xw.WriteEndElement();
		}
	}
}
